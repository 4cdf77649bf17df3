/*
 * Supplies the data for client modification letters. One method lists the clients for a firm and
 * date range, and the other builds the letter data set from a parameter object. Both create an
 * RptLetters on the inherited currentDatabase and add the user's branch flag (true only when
 * IsBranchLogin is "Y"), financial year and login name. The list requires a trimmed status of
 * exactly "OK", while the data set accepts any status beginning with "OK". Neither method catches
 * exceptions.
 */
using System;
using System.Data;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

using TelraVio;

namespace DAL.Reports
{
    /// <summary>
    /// Relies on DALBase for the connection and current user; the constructor just forwards the
    /// user.
    /// </summary>
    public sealed class RptClientModifyLetterDAL : DALBase
    {
        /// <summary>
        /// Constructor for RptClientModifyLetterDAL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public RptClientModifyLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// Get Client List For Client Modify Letter
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <returns>DataTable</returns>
        public DataTable GetClientListForClientModifyLetter(int vFirmnumber,
                                                            DateTime vFromDate,
                                                            DateTime vToDate)
        {
            // Filled by RptLetters by reference; the client list is returned only when it is
            // exactly "OK" after trimming.
            string returnMsg = "";

            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // Sends the firm and date window, then the user's branch flag as a bool, the financial
            // year and the login name, in that fixed order.
            DataTable dataTable = objRptLetters.GetClientListForClientModifyLetter(vFirmnumber,
                                                                             vFromDate,
                                                                             vToDate,
                                                                             this.CurrUserObj.IsBranchLogin == "Y",
                                                                             this.CurrUserObj.CFINANCIALYEAR,
                                                                             this.CurrUserObj.LoginName,
                                                                             ref returnMsg);
            // "OK" with any trailing text fails this exact check and returns null.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return dataTable;
        }
        /// <summary>
        /// Returns the Data for Client Modify Letter
        /// </summary>
        /// <param name="vRptInternalRejectionAndClientModifyLetterParamSC"></param>
        /// <returns>DataSet</returns>
        public DataSet GetDataClientModifyLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionAndClientModifyLetterParamSC)
        {
            // Carries the status of the letter query back from RptLetters.
            string returnMsg = "";
            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // IsOnlineModify sits between the UDS list and NONE. The output type is passed in its
            // string form before the status reference. Positions must match the RptLetters
            // signature, because several neighbouring arguments share a type.
            DataSet DsReturn = objRptLetters.GetDataClientModifyLetterData(vRptInternalRejectionAndClientModifyLetterParamSC.NFIRMNUMBER,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.DFROMDATE,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.DTODATE,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.CFROMCLIENTNAME,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.CTOCLIENTNAME,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.ALPHA,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.CFROMCLIENTID,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.CTOCLIENTID,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.CODE,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.UDSClients,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.IsOnlineModify,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.NONE,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER,
                                                                   this.CurrUserObj.IsBranchLogin == "Y",
                                                                   this.CurrUserObj.CFINANCIALYEAR,
                                                                   this.CurrUserObj.LoginName,
                                                                   vRptInternalRejectionAndClientModifyLetterParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                   ref returnMsg);
            // Only the first two characters are checked, so "OK - 5 letters" returns the data set.
            // This differs from the exact match used for the client list above.
            if (returnMsg.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            return DsReturn;
        }
    }
}
