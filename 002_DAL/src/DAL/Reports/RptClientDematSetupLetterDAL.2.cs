/*
 * Supplies the data for client dematerialization setup confirmation letters. Two lookups return
 * rows for a firm and date range, the second also taking a nullable DRN number. A third method
 * builds the letter data set from a parameter object. Each call creates its own RptLetters on the
 * inherited currentDatabase and appends the user's branch flag (true only for "Y"), financial year
 * and login name. All three methods require the trimmed status to equal "OK", and they return null
 * otherwise. Exceptions are not caught here, so they reach the caller.
 */
using System;
using System.Data;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

using TelraVio;

namespace DAL.Reports
{
    /// <summary>
    /// Holds no fields of its own; the connection and the current user come from DALBase through
    /// the constructor below.
    /// </summary>
    public sealed class RptClientDematSetupLetterDAL : DALBase
    {
        /// <summary>
        /// Constructor for RptClientDematSetupLetterDAL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public RptClientDematSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// Get Bo Single Client Demat Setup Letter
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <returns>DataTable</returns>
        public DataTable GetBoSingleClientDematSetupLetter(int vFirmnumber,
                                                          DateTime vFromdate,
                                                          DateTime vTodate)
        {
            // Receives the status text from RptLetters by reference; it decides whether the table
            // is returned.
            string returnMsg = "";

            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // The branch flag becomes a bool by comparing IsBranchLogin to "Y". An empty or
            // lowercase value counts as a non-branch login.
            DataTable dataTable = objRptLetters.GetBoSingleClientDematSetupLetter(vFirmnumber,
                                                                             vFromdate,
                                                                             vTodate,
                                                                             this.CurrUserObj.IsBranchLogin == "Y",
                                                                             this.CurrUserObj.CFINANCIALYEAR,
                                                                             this.CurrUserObj.LoginName,
                                                                             ref returnMsg);
            // A status like "OK - done" fails this exact comparison and returns null, even if the
            // table contains rows.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return dataTable;
        }

        /// <summary>
        /// Get Drn Single ClientDematSetup
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <param name="vNDRNNO"></param>
        /// <returns>DataTable</returns>
        public DataTable GetDrnSingleClientDematSetupLetter(int vFirmnumber,
                                                           DateTime vFromdate,
                                                           DateTime vTodate, 
                                                           Int64? vNDRNNO)
        {
            // The status starts empty and is replaced by RptLetters; only a trimmed value of
            // exactly "OK" lets the DRN rows through.
            string returnMsg = "";

            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // vNDRNNO is a nullable Int64 with no default, so callers must pass it explicitly,
            // null included. It is forwarded as given.
            DataTable dataTable = objRptLetters.GetDrnSingleClientDematSetupLetter(vFirmnumber,
                                                                             vFromdate,
                                                                             vTodate,
                                                                             vNDRNNO,
                                                                             this.CurrUserObj.IsBranchLogin == "Y",
                                                                             this.CurrUserObj.CFINANCIALYEAR,
                                                                             this.CurrUserObj.LoginName,
                                                                             ref returnMsg);
            // Returns null for any status other than "OK", so callers cannot tell a failed query
            // from a rejected status.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return dataTable;
        }
        /// <summary>
        /// Returns the Data for Client Dematerialization Setup Confirmation Letter
        /// </summary>
        /// <param name="vRptClientDematLetterParamSC"></param>
        /// <returns>DataSet</returns>
        public DataSet GetDataForClientDematSetupLetter(RptClientDematLetterParamSC vRptClientDematLetterParamSC)
        {
            // Empty until the data-set query writes its outcome into it through the ref argument.
            string returnMsg = "";
            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // Unlike the rejection letter, this call sends no DRF string list and no rejection
            // flags. The output type still travels as its string form. The positions follow the
            // RptLetters signature, so same-typed ranges must not be swapped.
            DataSet DsReturn = objRptLetters.GetDataForClientDematSetupLetterData(    vRptClientDematLetterParamSC.NFIRMNUMBER,
                                                                                   vRptClientDematLetterParamSC.ALPHA,
                                                                                   vRptClientDematLetterParamSC.CFROMCLIENTNAME,
                                                                                   vRptClientDematLetterParamSC.CTOCLIENTNAME,
                                                                                   vRptClientDematLetterParamSC.CODE,
                                                                                   vRptClientDematLetterParamSC.CFROMCLIENTID,
                                                                                   vRptClientDematLetterParamSC.CTOCLIENTID,
                                                                                   vRptClientDematLetterParamSC.NONE,
                                                                                   vRptClientDematLetterParamSC.UDSClients,
                                                                                   vRptClientDematLetterParamSC.DFROMDATE,
                                                                                   vRptClientDematLetterParamSC.DTODATE,
                                                                                   vRptClientDematLetterParamSC.cDrnNoFrom,
                                                                                   vRptClientDematLetterParamSC.cDrnNoTo,
                                                                                   vRptClientDematLetterParamSC.NSORTORDER,
                                                                                   this.CurrUserObj.IsBranchLogin == "Y",
                                                                                   this.CurrUserObj.CFINANCIALYEAR,
                                                                                   this.CurrUserObj.LoginName,
                                                                                   vRptClientDematLetterParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                                   ref returnMsg);
            // Here the setup letter data also requires a trimmed status of exactly "OK", while the
            // rejection letter data accepts any status that begins with "OK".
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return DsReturn;
        }
    }
}
