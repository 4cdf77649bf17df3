/*
 * Serves external pledgor records for the current user context. GetExternalPledgorMaster has a DAL
 * built with the stored UserSC run its query and pass the open DbDataReader to a callback.
 * FillExternalPledgorMasterSC turns the rows into ExternalPledgorMasterSC items, which are placed
 * in a ListContainer and serialized into a ServiceResponse. SaveExternalPledgorMaster and
 * GetPledgorDPNameList forward their arguments to a new DAL and return its string as given. Every
 * method builds its own DAL, so calls share only the UserSC.
 */
namespace BLL.Masters
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.ServiceModel;
    using System.Linq;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Masters;
    using DAL.Masters;
    using DAL;

    /// <summary>
    /// Summary description for ExternalPledgorMasterBLL.
    /// </summary>
    public class ExternalPledgorMasterBLL
    {
        //Initial
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor call by Top Layer
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public ExternalPledgorMasterBLL(UserSC vCurrUserObj)
        {
            // Kept for the object's lifetime and given to each ExternalPledgorMasterDAL; it is not
            // null-checked.
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// This method is used to GetExternalPledgorMaster
        /// </summary>
        /// <returns>Returns BelmeRa.Model.ServiceResponse Object</returns>
        public BelmeRa.Model.ServiceResponse GetExternalPledgorMaster()
        {
            BelmeRa.Model.ServiceResponse oServiceResponse = null;

            BelmeRa.Model.ListContainer oListContainer = new BelmeRa.Model.ListContainer();
            List<BelmeRa.Model.Masters.ExternalPledgorMasterSC> mExternalPledgorMasterSC = null;
            ExternalPledgorMasterDAL objExternalPledgorMasterDAL = new ExternalPledgorMasterDAL(this.CurrUserObj);
            // Rows are mapped inside the callback because the reader is only available there. If
            // the DAL does not call it, mExternalPledgorMasterSC remains null.
            objExternalPledgorMasterDAL.GetExternalPledgorMaster(vReader =>
                {
                    var vInternalArr = ReaderHelper.GetColumnNames(vReader);
                    mExternalPledgorMasterSC = FillExternalPledgorMasterSC(vReader);
                });
            // A null list, from an empty result or an uncalled callback, is still added to the
            // container.
            oListContainer.AddCollection(mExternalPledgorMasterSC);
            // The container is passed by ref to Serialize, and the resulting ServiceResponse is
            // returned directly.
            oServiceResponse = BLLCompressor.Serialize(ref oListContainer);
            return oServiceResponse;
        }

        /// <summary>
        /// This method is used to SaveExternalPledgorMaster
        /// </summary>
        /// <param name="vExternalPledgorMasterSC">Object of ExternalPledgorMasterSC</param>
        /// <param name="vUact">used to pass the parameter</param>
        /// <returns>Returns string</returns>
        public string SaveExternalPledgorMaster(BelmeRa.Model.Masters.ExternalPledgorMasterSC vExternalPledgorMasterSC, string vUact)
        {
            string strTrnNo = string.Empty;
            // Each save uses a fresh DAL. The SC object and vUact go through unchanged, and the
            // DAL's string is the return value.
            strTrnNo = new ExternalPledgorMasterDAL(this.CurrUserObj).SaveExternalPledgorMaster(vExternalPledgorMasterSC, vUact);
            return strTrnNo;
        }

        /// <summary>
        /// This method is used to GetPledgorDPNameList
        /// </summary>
        /// <param name="vDpID">used to pass the parameter</param>
        /// <returns>Returns string</returns>
        public string GetPledgorDPNameList(string vDpID)
        {
            string strDpName = string.Empty;
            // The DAL performs the lookup for vDpID, and its string comes back without any change
            // or validation here.
            strDpName = new ExternalPledgorMasterDAL(this.CurrUserObj).GetPledgorDPNameList(vDpID);
            return strDpName;
        }

        /// <summary>
        /// This method is used to FillExternalPledgorMasterSC
        /// </summary>
        /// <param name="vDbDataReader">Object of DbDataReader</param>
        /// <returns>Returns List of ExternalPledgorMasterSC</returns>
        private static List<BelmeRa.Model.Masters.ExternalPledgorMasterSC> FillExternalPledgorMasterSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Masters.ExternalPledgorMasterSC> lstExternalPledgorMasterSC = null;
            // An empty reader returns null, not an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            // ToList consumes every row while the reader is still open. All ten properties are
            // read as strings by column name, so each literal must match a column the query
            // returns.
            lstExternalPledgorMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new BelmeRa.Model.Masters.ExternalPledgorMasterSC
                                          {
                                              CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                              CPLEDGORNAME = ReaderHelper.GetString(dr, "CPLEDGORNAME"),
                                              CADDRESSLINE1 = ReaderHelper.GetString(dr, "CADDRESSLINE1"),
                                              CADDRESSLINE2 = ReaderHelper.GetString(dr, "CADDRESSLINE2"),
                                              CADDRESSLINE3 = ReaderHelper.GetString(dr, "CADDRESSLINE3"),
                                              CCITY = ReaderHelper.GetString(dr, "CCITY"),
                                              CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                                              CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                                              CPINCODE = ReaderHelper.GetString(dr, "CPINCODE"),
                                              CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS")
                                          }).ToList();
            return lstExternalPledgorMasterSC;

        }
    }
}
