/*
 * Supplies the data for client destatement rejection letters. Two lookups return rows for a firm
 * and date range, both taking a flag that RptLetters receives as vIsRejectionDate, and the second
 * also taking a nullable number. A third method builds the full letter data set from a parameter
 * object. Every method creates a fresh RptLetters bound to the inherited currentDatabase and adds
 * the user's branch flag (true only when IsBranchLogin is "Y"), financial year and login name.
 * Each returns null unless the trimmed status equals "OK". Exceptions propagate to the caller.
 */
using System;
using System.Data;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

using TelraVio;

namespace DAL.Reports
{
    /// <summary>
    /// Relies on DALBase for currentDatabase and CurrUserObj; the constructor only forwards the
    /// user.
    /// </summary>
    public sealed class RptClientDestatRejectionLetterDAL : DALBase
    {
        /// <summary>
        /// Constructor for RptClientDestatRejectionLetterDAL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public RptClientDestatRejectionLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// Get Client Destat Rejection Letter
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <param name="vIsRejectionDate"></param>
        /// <returns>DataTable</returns>
        public DataTable GetBoSingleClientDestatRejection(long vFirmnumber,
                                                        DateTime vFromdate,
                                                        DateTime vTodate,
                                                        bool vIsRejectionDate)
        {
            // Filled by RptLetters through the ref argument; the table is returned only when it
            // reads exactly "OK" after trimming.
            string returnMsg = "";

            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // vIsRejectionDate comes right after the date pair, so its value travels alongside the
            // range it qualifies. The firm number here is a long, while the DRN lookup below takes
            // an int.
            DataTable dataTable = objRptLetters.GetBoSingleClientDestatRejection(vFirmnumber,
                                                                           vFromdate,
                                                                           vTodate,
                                                                           vIsRejectionDate,
                                                                           this.CurrUserObj.IsBranchLogin == "Y",
                                                                           this.CurrUserObj.CFINANCIALYEAR,
                                                                           this.CurrUserObj.LoginName,
                                                                           ref returnMsg);
            // The trimmed status must equal "OK"; "OK - 0 rows" or any other text returns null.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return dataTable;
        }

        /// <summary>
        /// Get Drn Single Client Destat Rejection
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <param name="vnsrno"></param>
        /// <param name="vIsRejectionDate"></param>
        /// <returns>DataTable</returns>
        public DataTable GetSingleDrnClientDestatRejection(int vFirmnumber,
                                                        DateTime vFromDate, DateTime vToDate,
                                                       Int64? vnsrno, bool vIsRejectionDate)
        {
            // Starts empty for the same by-reference status protocol as the other lookups.
            string returnMsg = "";

            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // The nullable vnsrno is passed unchanged, and RptLetters decides what a null value
            // means. The rejection-date flag follows it, before the user-derived arguments.
            DataTable dataTable = objRptLetters.GetSingleDrnClientDestatRejection(vFirmnumber,
                                                                             vFromDate,
                                                                             vToDate,
                                                                             vnsrno,
                                                                             vIsRejectionDate,
                                                                             this.CurrUserObj.IsBranchLogin == "Y",
                                                                             this.CurrUserObj.CFINANCIALYEAR,
                                                                             this.CurrUserObj.LoginName,
                                                                             ref returnMsg);
            // Any status other than a trimmed "OK" drops the table and returns null.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return dataTable;
        }
        /// <summary>
        /// Returns the Data for Client Destatement Rejection Letter
        /// </summary>
        /// <param name="vRptClientDestatLettersParamSC"></param>
        /// <returns>DataSet</returns>
        public DataSet GetDataClientDestatRejection(RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
        {
            // Receives the outcome of the letter query by reference.
            string returnMsg = "";
            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // The argument order differs from the dematerialization letters. Code and client-ID
            // ranges come before alpha and name ranges, and the DRN range precedes the date range.
            // The values are mapped to the RptLetters parameter slots by position, so this order
            // must match that signature. The DRF string list and IsRejection are passed, and no
            // output type is sent.
            DataSet DsReturn = objRptLetters.GetDataClientDestatRejectionData(   vRptClientDestatLettersParamSC.NFIRMNUMBER,
                                                                              vRptClientDestatLettersParamSC.CODE,
                                                                              vRptClientDestatLettersParamSC.CFROMCLIENTID,
                                                                              vRptClientDestatLettersParamSC.CTOCLIENTID,
                                                                              vRptClientDestatLettersParamSC.ALPHA,
                                                                              vRptClientDestatLettersParamSC.CFROMCLIENTNAME,
                                                                              vRptClientDestatLettersParamSC.CTOCLIENTNAME,
                                                                              vRptClientDestatLettersParamSC.NONE,
                                                                              vRptClientDestatLettersParamSC.UDSClients,
                                                                              vRptClientDestatLettersParamSC.cDrnNoFrom,
                                                                              vRptClientDestatLettersParamSC.cDrnNoTo,
                                                                              vRptClientDestatLettersParamSC.NSORTORDER,
                                                                              vRptClientDestatLettersParamSC.DFROMDATE,
                                                                              vRptClientDestatLettersParamSC.DTODATE,
                                                                              vRptClientDestatLettersParamSC.CDRFSTRINGLIST,
                                                                              vRptClientDestatLettersParamSC.IsRejection,
                                                                              this.CurrUserObj.IsBranchLogin == "Y",
                                                                              this.CurrUserObj.CFINANCIALYEAR,
                                                                              this.CurrUserObj.LoginName,
                                                                              ref returnMsg);
            // Requires an exact trimmed "OK", so a status with trailing detail text returns null
            // here.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return DsReturn;
        }
    }
}
