/*
 * Loads settlement detail rows for the current user from the data layer and returns them as a
 * serialized service response. GetSettlementDetails passes the DAL a callback that maps the reader
 * through FillSettlementDetails into a list. That list goes into a ListContainer, which
 * BLLCompressor then serializes. Each row carries exchange code, market type, settlement date,
 * time and number.
 */
using BelmeRa.Model;

using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class SettlementDetailsBLL
    {
        /// <summary>
        /// Set once by the constructor and handed to the DAL object on each call.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public SettlementDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /*************************************************************************** 
                        Function Name : GetSettlementDetails()                
        ***************************************************************************/
        public ServiceResponse GetSettlementDetails()
        {

            ServiceResponse objSvcResp = null;
            DAL.AddOnUtility.SettlementDetailsDAL objNMDL = null;
            List<SettlementDetailsSC> mlistDetailsSC = null;
            ListContainer objLstCntr = null;

            objLstCntr = new ListContainer();
            objNMDL = new DAL.AddOnUtility.SettlementDetailsDAL(CurrUserObj);


            // mlistDetailsSC is assigned only inside this callback, so it stays null if the DAL
            // never invokes it.
            objNMDL.GetSettlementDetails(vReader => { mlistDetailsSC = FillSettlementDetails(vReader); });

            // Catches three cases: callback not run, no rows (FillSettlementDetails returns null),
            // and a list with zero items.
            if ((mlistDetailsSC == null) || (mlistDetailsSC.Count == 0))
                DAL.DALException.SendMessage("No Data Found");


            objLstCntr.Add(mlistDetailsSC);
            // The container is passed by ref to BLLCompressor.Serialize, and its result is what
            // the caller receives.
            objSvcResp = BLLCompressor.Serialize<ListContainer>(ref objLstCntr);
            return objSvcResp;
        }

        /*********************************************************************************************** 
                        Function Name : FillSettlementDetails()                  
        ***********************************************************************************************/
        private List<SettlementDetailsSC> FillSettlementDetails(System.Data.Common.DbDataReader vDbDataReader)
        {

            // A reader with no rows yields null rather than an empty list; the caller treats both
            // the same.
            if (!vDbDataReader.HasRows)
                return null;

            List<SettlementDetailsSC> mlistDetailsSC = null;

            // ToList reads every row now, inside the callback, instead of leaving a deferred query
            // over the reader.
            mlistDetailsSC = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                              select new SettlementDetailsSC()
                              {
                                  CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                                  CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                                  DSETTLEMENTDATE = ReaderHelper.GetDateTime(dr, "DSETTLEMENTDATE"),
                                  CSETTLEMENTTIME = ReaderHelper.GetString(dr, "CSETTLEMENTTIME"),
                                  CSETTLEMENTNO =ReaderHelper.GetString(dr, "CSETTLEMENTNO"),
                              }).ToList();

            return mlistDetailsSC;
        }


    }
}
