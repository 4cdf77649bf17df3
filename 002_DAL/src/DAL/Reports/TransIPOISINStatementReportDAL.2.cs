/*
 * Wraps two ISIN transaction report queries for the data-access layer. Each public method builds a
 * MainReport, attaches the connection held by DALBase and forwards its filters along with the
 * current user's branch-login flag, user name and financial year, then returns the result table. A
 * status string filled by reference decides success: only a status that starts with "OK" after
 * trimming lets the table through. Any other status, or any exception, yields null, and exceptions
 * are first passed to DALException.SendException.
 */
using System.Data;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;
using System;

namespace DAL.Reports
{
    public sealed class TransIPOISINStatementReportDAL : DALBase
    {
        #region Constructor

        /// <summary>
        /// Passes the user object to DALBase unchanged; every query below adds values read through
        /// CurrUserObj, so the object given here decides which branch-login flag, name and
        /// financial year the reports run with.
        /// </summary>
        public TransIPOISINStatementReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor

        #region Public Methodes


        /// <summary>
        /// Get Isin Transaction List.
        /// </summary>
        public DataTable GetListForIsinTran(long vFirmnumber, DateTime vFromDate, DateTime vToDate, string vIsinCode, string vBranchCode, string vFromFamilyCode, string vToFamilyCode, bool isIPO)
        {
            // Starts empty and is filled by the callee through ref; if it comes back shorter than
            // two characters after trimming, the Substring check below throws and the catch turns
            // that into null.
            string vRetErrMsg = "";
            DataTable cDataTable = null;

            try
            {

                MainReport cMainReportsObj = new MainReport();
                // A new report object is created on each call and bound to the connection
                // inherited from DALBase, so nothing is kept between calls.
                cMainReportsObj.OraConnection = currentDatabase;


                // Arguments are positional: the seven filters come first, then IsBranchLogin,
                // CurrUserObj.Name (the other method passes LoginName instead) and CFINANCIALYEAR,
                // then isIPO, the status by ref and a final true flag.
                cDataTable = cMainReportsObj.GetListForIsinTran(vFirmnumber,
                                                                vFromDate,
                                                                vToDate,
                                                                vIsinCode,
                                                                vBranchCode,
                                                                vFromFamilyCode,
                                                                vToFamilyCode,
                                                                CurrUserObj.IsBranchLogin,
                                                                CurrUserObj.Name,
                                                                CurrUserObj.CFINANCIALYEAR,
                                                                isIPO,
                                                                ref vRetErrMsg, true);
                // Only the first two characters after Trim count: "  OK done" trims to "OK done"
                // and passes, while "ok" fails because the string comparison is ordinal and
                // case-sensitive.
                if (vRetErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    // The table is dropped on a non-OK status even if the callee filled it, so
                    // callers must read null as failure, not as an empty result.
                    return null;
                }

                return cDataTable;
            }

            catch (Exception ex)
            {
                // Exceptions, including one raised by the status check, are reported here and not
                // rethrown; the caller only sees null.
                DALException.SendException(ex);
                return null;
            }

        }
        /// <summary>
        /// Fetches the ISIN transaction data.
        /// </summary>
        /// <param name="vTransIPOISINStatementReportSCParam">Holds Parameters for the same.</param>
        /// <returns>DataTable.</returns>
        public DataTable GetDataForIsinTransaction(TransIPOISINStatementReportSCParam vTransIPOISINStatementReportSCParam)
        {
            string vRetErrMsg = "";

            try
            {
                DataTable cDataTable = new DataTable();

                MainReport cMainReportsObj = new MainReport();
                cMainReportsObj.OraConnection = currentDatabase;

                // The parameter object is dereferenced inside try, so a null argument ends in the
                // catch and returns null; the session values come from CurrUserObj, with LoginName
                // rather than Name.
                cDataTable = cMainReportsObj.GetDataForIsinTransaction(vTransIPOISINStatementReportSCParam.NFIRMNUMBER,
                                                                      vTransIPOISINStatementReportSCParam.DFROMDATE,
                                                                      vTransIPOISINStatementReportSCParam.DTODATE,
                                                                      vTransIPOISINStatementReportSCParam.CBRANCHCODE,
                                                                      vTransIPOISINStatementReportSCParam.CFROMFAMILYCODE,
                                                                      vTransIPOISINStatementReportSCParam.CTOFAMILYCODE,
                                                                      vTransIPOISINStatementReportSCParam.ALPHA,
                                                                      vTransIPOISINStatementReportSCParam.CFROMDESC,
                                                                      vTransIPOISINStatementReportSCParam.CTODESC,
                                                                      vTransIPOISINStatementReportSCParam.CODE,
                                                                      vTransIPOISINStatementReportSCParam.CFROMCODE,
                                                                      vTransIPOISINStatementReportSCParam.CTOCODE,
                                                                      vTransIPOISINStatementReportSCParam.NONE,
                                                                      vTransIPOISINStatementReportSCParam.UDSOTHERS,
                                                                      vTransIPOISINStatementReportSCParam.IsAllHold,
                                                                      vTransIPOISINStatementReportSCParam.IsIPO,
                                                                      CurrUserObj.IsBranchLogin,
                                                                      CurrUserObj.LoginName,
                                                                      CurrUserObj.CFINANCIALYEAR,
                                                                      ref vRetErrMsg, true);

                // Same rule as GetListForIsinTran: the trimmed status must begin with exactly "OK"
                // or the table is discarded.
                if (vRetErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return cDataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        #endregion Public Methodes
    }
}
