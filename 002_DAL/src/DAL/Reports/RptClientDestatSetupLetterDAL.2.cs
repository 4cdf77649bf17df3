/*
 * Supplies the data for client destatement setup confirmation letters. Two lookups return rows for
 * a firm and date range, the second optionally narrowed by a nullable number. A third method
 * assembles the letter data set from a parameter object. Each method builds its own RptLetters on
 * the inherited currentDatabase and adds the user's branch flag (true only for "Y"), financial
 * year and login name. All three return null unless the trimmed status is exactly "OK". No
 * exceptions are caught here.
 */
using System;
using System.Data;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

using TelraVio;

namespace DAL.Reports
{
    /// <summary>
    /// Has no state of its own beyond what DALBase keeps for the current user and connection.
    /// </summary>
    public sealed class RptClientDestatSetupLetterDAL : DALBase
    {
        /// <summary>
        /// Constructor for RptClientDestatSetupLetterDAL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public RptClientDestatSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// Get Bo Single Client Destat Setup
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <returns>DataTable</returns>
        public DataTable GetBoSingleClientDestatSetup(long vFirmnumber,
                                                     DateTime vFromdate,
                                                     DateTime vTodate)
        {
            // Set by RptLetters via the ref argument; an exact "OK" after trimming lets the table
            // through.
            string returnMsg = "";

            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // Takes the firm number as a long. The user-derived arguments always follow the date
            // range, in the order branch flag, financial year, login.
            DataTable dataTable = objRptLetters.GetBoSingleClientDestatSetup(     vFirmnumber,
                                                                            vFromdate,
                                                                            vTodate,
                                                                            this.CurrUserObj.IsBranchLogin == "Y",
                                                                            this.CurrUserObj.CFINANCIALYEAR,
                                                                            this.CurrUserObj.LoginName,
                                                                            ref returnMsg);
            // Any status other than a trimmed "OK", including "OK" with extra text, gives null.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return dataTable;
        }

        /// <summary>
        /// Get Drn Single Client Destat Setup
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromDate"></param>
        /// <param name="vToDate"></param>
        /// <param name="vnsrno"></param>
        /// <returns>DataTable</returns>
        public DataTable GetSingleDrnClientDestatSetup(int vFirmnumber,
                                                        DateTime vFromDate, DateTime vToDate,
                                                       Int64? vnsrno)
        {
            // Empty until RptLetters reports the outcome of the DRN lookup.
            string returnMsg = "";

            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // The nullable vnsrno is forwarded unchanged, with no default value, so callers must
            // pass null explicitly to omit it.
            DataTable dataTable = objRptLetters.GetSingleDrnClientDestatSetup(     vFirmnumber,
                                                                            vFromDate,
                                                                            vToDate,
                                                                            vnsrno,
                                                                            this.CurrUserObj.IsBranchLogin == "Y",
                                                                            this.CurrUserObj.CFINANCIALYEAR,
                                                                            this.CurrUserObj.LoginName,
                                                                            ref returnMsg);
            // Drops the table and returns null unless the status is exactly "OK".
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return dataTable;
        }
        /// <summary>
        /// Returns the Data for Client Destatement Setup Confirmation Letter
        /// </summary>
        /// <param name="vRptClientDestatLettersParamSC"></param>
        /// <returns>DataSet</returns>
        public DataSet GetDataClientDestatSetup(RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
        {
            // Holds the status of the full letter query, written by RptLetters.
            string returnMsg = "";
            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // Follows the same positional order as the destatement rejection letter, minus the DRF
            // string list and the rejection flag. Ranges of the same type must keep their slots
            // for values to land correctly.
            DataSet DsReturn = objRptLetters.GetDataClientDestatSetupData(    vRptClientDestatLettersParamSC.NFIRMNUMBER,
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
                                                                       this.CurrUserObj.IsBranchLogin == "Y",
                                                                       this.CurrUserObj.CFINANCIALYEAR,
                                                                       this.CurrUserObj.LoginName,
                                                                       ref returnMsg);
            // An exact trimmed "OK" is required; otherwise null is returned and the data set is
            // discarded.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return DsReturn;
        }
    }
}
