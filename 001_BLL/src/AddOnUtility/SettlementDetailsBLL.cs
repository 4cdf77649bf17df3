/*
 * Fetches the exchange settlement schedule through SettlementDetailsDAL and maps the reader rows
 * into SettlementDetailsSC objects inside a callback. It returns them packed into a ListContainer
 * serialized by BLLCompressor. The mapped list is captured by the delegate and is only read after
 * the DAL call returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.AddOnUtility;
using System.Data;
using System.Data.Common;
using BLL;
using DAL.DALBase;
using DAL.AddOnUtility;
using DAL;
using Utility;

namespace BLL.AddOnUtility
{
    public sealed class SettlementDetailsBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public SettlementDetailsBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Shows all Settlement Details
        /// </summary>
        /// <returns></returns>
        public Model.ServiceResponse GetSettlementDetails()
        {
            Model.ServiceResponse _serRes = null;
            List<SettlementDetailsSC> mlistDetailsSC = null;
            SettlementDetailsDAL objSettlementDetailsDAL = null;
            Model.ListContainer _lstContainer = null;
            _lstContainer = new Model.ListContainer();

            objSettlementDetailsDAL = new SettlementDetailsDAL(CurrUserObj);
            // The DAL drives the reader and calls this delegate; the mapped list leaves through
            // the captured local, which stays null if the delegate never runs.
            objSettlementDetailsDAL.GetSettlementDetails(delegate(DbDataReader vReader)
            {

                mlistDetailsSC = FillSettlementDetails(vReader);

            });

            // Both null (no rows or no callback) and an empty list are reported as No Data Found
            // through DALException.SendMessage.
            if (mlistDetailsSC == null || mlistDetailsSC.Count == 0)
                DALException.SendMessage("No Data Found");

            _lstContainer.Add(mlistDetailsSC);


            _serRes = BLLCompressor.Serialize<Model.ListContainer>(ref _lstContainer);
            return _serRes;
        }

        #region Private Methods
        /// <summary>
        /// Returns null when there are no rows; otherwise it reads every row in one forward pass,
        /// looking up each field by column name.
        /// </summary>
        private List<SettlementDetailsSC> FillSettlementDetails(DbDataReader vDbDataReader)
        {
            if (vDbDataReader.HasRows == false)
                return null;

            List<SettlementDetailsSC> mlistDetailsSC = null;
            mlistDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                              select new SettlementDetailsSC
                              {
                                  CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                                  CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                                  DSETTLEMENTDATE = ReaderHelper.GetDateTime(dr, "DSETTLEMENTDATE"),
                                  CSETTLEMENTTIME = ReaderHelper.GetString(dr, "CSETTLEMENTTIME"),
                                  CSETTLEMENTNO = ReaderHelper.GetString(dr, "CSETTLEMENTNO"),
                              }).ToList();
            return mlistDetailsSC;
        }

        #endregion

    }
}
