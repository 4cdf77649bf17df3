/*
 * Serves external pledgee records for the current user context. GetExternalPledgeeMaster asks a
 * DAL bound to the stored UserSC to run its query and receives the open DbDataReader through a
 * callback. FillExternalPledgeeMasterSC maps the rows to ExternalPledgeeMasterSC items, and the
 * list is wrapped in a ListContainer and serialized into a ServiceResponse.
 * SaveExternalPledgeeMaster and GetDPNameList pass their arguments straight to a fresh DAL and
 * return its string unchanged. Each call creates its own DAL, so nothing is shared between calls
 * except the UserSC.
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
    /// Summary description for ExternalPledgeeMasterBLL.
    /// </summary>
    public class ExternalPledgeeMasterBLL
    {
        //Initial
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor call by Top Layer
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public ExternalPledgeeMasterBLL(UserSC vCurrUserObj)
        {
            // Stored without a null check and handed to every ExternalPledgeeMasterDAL this class
            // creates.
            this.CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// This method is used to GetExternalPledgeeMaster
        /// </summary>
        /// <returns>Returns BelmeRa.Model.ServiceResponse Object</returns>
        public BelmeRa.Model.ServiceResponse GetExternalPledgeeMaster()
        {
            BelmeRa.Model.ServiceResponse oServiceResponse = null;

            BelmeRa.Model.ListContainer oListContainer = new BelmeRa.Model.ListContainer();
            List<BelmeRa.Model.Masters.ExternalPledgeeMasterSC> mExternalPledgeeMasterSC = null;
            ExternalPledgeeMasterDAL objExternalPledgeeMasterDAL = new ExternalPledgeeMasterDAL(this.CurrUserObj);
            // Mapping happens inside the callback, while the DAL still holds the reader open. If
            // the callback never runs, the list stays null.
            objExternalPledgeeMasterDAL.GetExternalPledgeeMaster(vReader =>
                {
                    var vInternalArr = ReaderHelper.GetColumnNames(vReader);
                    mExternalPledgeeMasterSC = FillExternalPledgeeMasterSC(vReader);
                });
            // The list is passed on even when it is null, as happens when the query returns no
            // rows.
            oListContainer.AddCollection(mExternalPledgeeMasterSC);
            // Serialize takes the container by ref, and its result is what the caller receives.
            oServiceResponse = BLLCompressor.Serialize(ref oListContainer);
            return oServiceResponse;
        }


        /// <summary>
        /// This method is used to SaveExternalPledgeeMaster
        /// </summary>
        /// <param name="vExternalPledgeeMasterSC">Object of ExternalPledgeeMasterSC</param>
        /// <param name="vUact">used to pass the parameter</param>
        /// <returns>Returns string</returns>
        public string SaveExternalPledgeeMaster(BelmeRa.Model.Masters.ExternalPledgeeMasterSC vExternalPledgeeMasterSC, string vUact)
        {
            string strTrnNo = string.Empty;
            // A new DAL is built for this call. vUact is passed through untouched, and the DAL's
            // string is returned as is.
            strTrnNo = new ExternalPledgeeMasterDAL(this.CurrUserObj).SaveExternalPledgeeMaster(vExternalPledgeeMasterSC, vUact);
            return strTrnNo;
        }
        /// <summary>
        /// This method is used to GetDPNameList
        /// </summary>
        /// <param name="vDpID">used to pass the parameter</param>
        /// <returns>Returns string</returns>
        public string GetDPNameList(string vDpID)
        {
            string strDpName = string.Empty;
            // Delegates the lookup for vDpID to the DAL and returns its string unchanged. No check
            // is made on vDpID here.
            strDpName = new ExternalPledgeeMasterDAL(this.CurrUserObj).GetDPNameList(vDpID);
            return strDpName;
        }

        /// <summary>
        /// This method is used to FillExternalPledgeeMasterSC
        /// </summary>
        /// <param name="vDbDataReader">Object of DbDataReader</param>
        /// <returns>Returns List of ExternalPledgeeMasterSC</returns>
        private static List<BelmeRa.Model.Masters.ExternalPledgeeMasterSC> FillExternalPledgeeMasterSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Masters.ExternalPledgeeMasterSC> lstExternalPledgeeMasterSC = null;
            // No rows gives null rather than an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            // ToList reads all rows while the reader is open. Each of the ten fields is read as a
            // string by its column name, so the query's column names must match these literals.
            lstExternalPledgeeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new BelmeRa.Model.Masters.ExternalPledgeeMasterSC
                                          {
                                              CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                              CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME"),
                                              CADDRESSLINE1 = ReaderHelper.GetString(dr, "CADDRESSLINE1"),
                                              CADDRESSLINE2 = ReaderHelper.GetString(dr, "CADDRESSLINE2"),
                                              CADDRESSLINE3 = ReaderHelper.GetString(dr, "CADDRESSLINE3"),
                                              CCITY = ReaderHelper.GetString(dr, "CCITY"),
                                              CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                                              CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                                              CPINCODE = ReaderHelper.GetString(dr, "CPINCODE"),
                                              CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS")
                                          }).ToList();
            return lstExternalPledgeeMasterSC;

        }
    }
}
