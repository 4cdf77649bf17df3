/*
 * Supplies the data for letters to clients carrying a debit financial balance. One method lists
 * the clients for a firm, and the other builds the letter data set from a shared parameter object
 * used by several letter types. Both methods create an RptLetters on the inherited
 * currentDatabase, pass the user's branch flag (true only for "Y") and login name, and accept any
 * status that begins with "OK". Any other status gives null. Exceptions are reported through
 * DALException.SendException and also yield null, so the caller receives null both for a failed
 * query and for a rejected status.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

using TelraVio;

namespace DAL.Reports
{
    /// <summary>
    /// The connection and user come from DALBase; the constructor only passes the user along.
    /// </summary>
    public sealed class RptClientHavingDebitFinancialLetterDAL : DALBase
    {
        /// <summary>
        /// Constructor for RptClientHavingDebitFinancialLetterDAL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public RptClientHavingDebitFinancialLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Returns the Client List for Client having Debit Financial Letters
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <returns>DataTable</returns>
        public DataTable GetClientListforClientHavingDebitFinancialLetter(long vFirmnumber)
        {
            // Written by RptLetters through the ref argument, and its first two characters decide
            // success.
            string returnMsg = "";

            try
            {
                RptLetters rptLetters = new RptLetters();
                rptLetters.OraConnection = this.currentDatabase;


                // The client list is scoped only by firm number and the user's branch flag,
                // financial year and login; no date range is passed.
                DataTable DtReport = rptLetters.GetClientListforClientHavingDebitFinancialLetter(
                                                                                       vFirmnumber,
                                                                                       CurrUserObj.IsBranchLogin == "Y", 
                                                                                       CurrUserObj.CFINANCIALYEAR,
                                                                                       CurrUserObj.LoginName,
                                                                                       ref returnMsg);
                // Compares the first two characters of the trimmed status, so "OK" and "OK, 20
                // clients" both return the table.
                if (returnMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtReport;
            }
            catch (Exception ex)
            {
                // Routes the exception to DALException.SendException and then returns null, which
                // looks the same to the caller as a non-OK status.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the Data for Client having Debit Financial Letters
        /// </summary>
        /// <param name="vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC"></param>
        /// <returns>DataSet</returns>
        public DataSet GetDataForRptClientHavingDebitFinancialLetter(
                RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
        {
            // Holds the status of the letter query, filled in by RptLetters.
            string returnMsg = "";

            try
            {
                RptLetters rptLetters = new RptLetters();
                rptLetters.OraConnection = this.currentDatabase;


                // The financial year comes from the parameter object's FinancialYear, and the
                // user's CFINANCIALYEAR is not sent. IncludeFinance, nLedgerBal and the sort order
                // pass straight through. The output type goes as its string form. The branch flag
                // and login name are the last values before the status.
                DataSet DsReturn = rptLetters.GetDataForRptClientHavingDebitFinancialLetter(
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NFIRMNUMBER,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.DFROMDATE,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.DTODATE,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CBRANCHCODE,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CGROUPCODE,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CFROMFAMILYCODE,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CTOFAMILYCODE,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CFROMCLIENTNAME,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CTOCLIENTNAME,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.ALPHA,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CFROMCLIENTID,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CTOCLIENTID,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CODE,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.UDSClients,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NONE,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.FinancialYear,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.IncludeFinance,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.nLedgerBal,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER,
                                                                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                    CurrUserObj.IsBranchLogin == "Y",
                                                                    CurrUserObj.LoginName,
                                                                    ref returnMsg);
                // A status starting with "OK" returns the data set; anything else returns null.
                if (returnMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DsReturn;
            }
            catch (Exception ex)
            {
                // Reports the exception through DALException.SendException and returns null
                // instead of rethrowing.
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
