/*
 * Collects client transaction, holding and exceptional-holding report data for the data-access
 * layer. Each public method creates a MainReport, attaches the DALBase connection and forwards the
 * fields of one TransactionHoldExcHoldParamSC object. The branch-login flag and user name also
 * come from that parameter object, not from the user session. Two of the methods choose between
 * argument sets by the cOption string before calling. A status string returned by reference must
 * start with "OK" after trimming; otherwise, or on any exception, the method returns null, and
 * exceptions are first reported through DALException.SendException.
 */
using System;
using System.Data;
using TelraVio;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    /// <summary>
    /// All three reports share one parameter type; each method reads only the fields its MainReport
    /// call needs, and the other fields of the object have no effect on that call.
    /// </summary>
    public sealed class TransactionHoldExcHoldDAL : DALBase
    {
        #region Constuctor

        /// <summary>
        /// Passes the user object straight to DALBase; unlike TransIPOISINStatementReportDAL, these
        /// methods take user name, branch-login flag and financial year from the parameter object,
        /// so callers must fill those fields themselves.
        /// </summary>
        public TransactionHoldExcHoldDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constuctor

        #region Public Methods

        /// <summary>
        /// Fetches the dataset for Transaction Statement.
        /// </summary>
        /// <param name="vTransactionHoldParamSC">Holds the params.</param>
        /// <returns>Dataset.</returns>
        public DataSet GetDataForClientTranStReport(TransactionHoldExcHoldParamSC vTransactionHoldParamSC)
        {
            // The whole body, including the first read of the parameter object, is inside try, so
            // a null argument becomes a caught NullReferenceException and a null result rather
            // than an exception for the caller.
            try
            {
                // Declared inside try, so each call starts with an empty status that MainReport
                // replaces through ref in whichever branch runs.
                string vRetErrMsg = "";
                DataSet dsClientReport = null;

                // A fresh MainReport per call, bound to the connection inherited from DALBase
                // before any query runs on it.
                MainReport cMainReportsObj = new MainReport();
                cMainReportsObj.OraConnection = currentDatabase;


                // The match is case-sensitive, so only exactly "Hold" or "Trans" takes this
                // branch. Both branches send the same first thirty-five arguments; this one then
                // sends a single space in place of CCLIENTSTATUS and the fixed string
                // "PanWiseTranHolding" in place of cOption. For these two options the callee
                // therefore never sees the client status or the caller's own option value.
                if (vTransactionHoldParamSC.cOption == "Hold" || vTransactionHoldParamSC.cOption == "Trans")
                {
                    // Arguments are positional and must follow the callee's order exactly.
                    // CEXCHANGEID goes through Convert.ToInt16, which throws on a non-numeric
                    // string or a value outside -32768..32767; the catch below then turns that into
                    // null.
                    dsClientReport = cMainReportsObj.GetDataForClientTranStReport(vTransactionHoldParamSC.NFIRMNUMBER,
                                                                             vTransactionHoldParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                             vTransactionHoldParamSC.DTRANSFROMDATE,
                                                                             vTransactionHoldParamSC.DTRANSTODATE,
                                                                             vTransactionHoldParamSC.CBRANCHCODE,
                                                                             vTransactionHoldParamSC.CGROUPCODE,
                                                                             vTransactionHoldParamSC.CFROMFAMILYCODE,
                                                                             vTransactionHoldParamSC.CTOFAMILYCODE,
                                                                             vTransactionHoldParamSC.ALPHA,
                                                                             vTransactionHoldParamSC.CFROMCLIENTNAME,
                                                                             vTransactionHoldParamSC.CTOCLIENTNAME,
                                                                             vTransactionHoldParamSC.CODE,
                                                                             vTransactionHoldParamSC.CFROMCLIENTID,
                                                                             vTransactionHoldParamSC.CTOCLIENTID,
                                                                             vTransactionHoldParamSC.NONE,
                                                                             vTransactionHoldParamSC.UDSClients,
                                                                             vTransactionHoldParamSC.dHoldDate,
                                                                             vTransactionHoldParamSC.SHOWVALUATION,
                                                                             vTransactionHoldParamSC.DMARKETDATE,
                                                                             Convert.ToInt16(vTransactionHoldParamSC.CEXCHANGEID),
                                                                             vTransactionHoldParamSC.IsLedger,
                                                                             vTransactionHoldParamSC.dLedgerDate,
                                                                             vTransactionHoldParamSC.NSORTORDER,
                                                                             vTransactionHoldParamSC.IsClientList,
                                                                             vTransactionHoldParamSC.IsIncludeEasiestClient,
                                                                             vTransactionHoldParamSC.Ispermenentaddr,
                                                                             vTransactionHoldParamSC.IsNoHolding,
                                                                             vTransactionHoldParamSC.IsNoHoldTran,
                                                                             vTransactionHoldParamSC.IsExcludeDigital,
                                                                             vTransactionHoldParamSC.IsDigital,
                                                                             vTransactionHoldParamSC.FinancialYear,
                                                                             vTransactionHoldParamSC.dAcCloseFromDate,
                                                                             vTransactionHoldParamSC.dAcCloseToDate,
                                                                             vTransactionHoldParamSC.CPANNUMBER,
                                                                             vTransactionHoldParamSC.IsPanHold,
                                                                             " ",
                                                                            "PanWiseTranHolding",
                                                                             vTransactionHoldParamSC.IsBranchLogin,
                                                                             vTransactionHoldParamSC.UserName,
                                                                             ref vRetErrMsg, true);

                }
                else
                {
                    // Every other option, including null, is forwarded as given together with
                    // CCLIENTSTATUS, so only on this path does the callee receive the caller's
                    // real option string; for example "Hold " with a trailing space does not match
                    // above and is passed through here unchanged.
                    dsClientReport = cMainReportsObj.GetDataForClientTranStReport(vTransactionHoldParamSC.NFIRMNUMBER,
                                                                            vTransactionHoldParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                            vTransactionHoldParamSC.DTRANSFROMDATE,
                                                                            vTransactionHoldParamSC.DTRANSTODATE,
                                                                            vTransactionHoldParamSC.CBRANCHCODE,
                                                                            vTransactionHoldParamSC.CGROUPCODE,
                                                                            vTransactionHoldParamSC.CFROMFAMILYCODE,
                                                                            vTransactionHoldParamSC.CTOFAMILYCODE,
                                                                            vTransactionHoldParamSC.ALPHA,
                                                                            vTransactionHoldParamSC.CFROMCLIENTNAME,
                                                                            vTransactionHoldParamSC.CTOCLIENTNAME,
                                                                            vTransactionHoldParamSC.CODE,
                                                                            vTransactionHoldParamSC.CFROMCLIENTID,
                                                                            vTransactionHoldParamSC.CTOCLIENTID,
                                                                            vTransactionHoldParamSC.NONE,
                                                                            vTransactionHoldParamSC.UDSClients,
                                                                            vTransactionHoldParamSC.dHoldDate,
                                                                            vTransactionHoldParamSC.SHOWVALUATION,
                                                                            vTransactionHoldParamSC.DMARKETDATE,
                                                                            Convert.ToInt16(vTransactionHoldParamSC.CEXCHANGEID),
                                                                            vTransactionHoldParamSC.IsLedger,
                                                                            vTransactionHoldParamSC.dLedgerDate,
                                                                            vTransactionHoldParamSC.NSORTORDER,
                                                                            vTransactionHoldParamSC.IsClientList,
                                                                            vTransactionHoldParamSC.IsIncludeEasiestClient,
                                                                            vTransactionHoldParamSC.Ispermenentaddr,
                                                                            vTransactionHoldParamSC.IsNoHolding,
                                                                            vTransactionHoldParamSC.IsNoHoldTran,
                                                                            vTransactionHoldParamSC.IsExcludeDigital,
                                                                            vTransactionHoldParamSC.IsDigital,
                                                                            vTransactionHoldParamSC.FinancialYear,
                                                                            vTransactionHoldParamSC.dAcCloseFromDate,
                                                                            vTransactionHoldParamSC.dAcCloseToDate,
                                                                            vTransactionHoldParamSC.CPANNUMBER,
                                                                            vTransactionHoldParamSC.IsPanHold,
                                                                            vTransactionHoldParamSC.CCLIENTSTATUS,
                                                                            vTransactionHoldParamSC.cOption,
                                                                            vTransactionHoldParamSC.IsBranchLogin,
                                                                            vTransactionHoldParamSC.UserName,
                                                                            ref vRetErrMsg, true);

                }


                // Shared by both branches: the status, not the dataset, decides success. Trim
                // removes surrounding whitespace before the two-character prefix is taken, so "
                // OK" passes, "ok" does not, and a status under two characters after trimming
                // makes Substring throw into the catch.
                if (vRetErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    // The dataset from the callee is discarded on a non-OK status, so callers
                    // cannot tell a failed status from an exception; both give null.
                    return null;
                }

                // Returned exactly as MainReport produced it; this method adds no filtering or
                // table handling of its own.
                return dsClientReport;
            }
            catch (Exception ex)
            {
                // Reports the exception and swallows it; nothing is rethrown, so the method's only
                // failure signal is a null return.
                DALException.SendException(ex);
                return null;
            }
        }


        /// <summary>
        /// Fetches the dataset for GetDataFor Exceptional Hold Report
        /// </summary>
        /// <param name="vExcHoldSC">Holds the params.</param>
        /// <returns>Dataset.</returns>
        public DataSet GetDataForExceptionalHoldReport(TransactionHoldExcHoldParamSC vExcHoldSC)
        {
            // Starts empty; MainReport writes the status here through ref, and its first two
            // characters after trimming decide the result below.
            string vRetErrMsg = "";
            try
            {
                MainReport cMainReportsObj = new MainReport();
                cMainReportsObj.OraConnection = currentDatabase;

                // No branch on cOption here: the option goes through as the third argument. The
                // exceptional-hold flags IsShowPledgee, IsEasyClient and IsExcludeEasyClient, plus
                // the account-opening dates, take the places that the PAN and account-closing
                // fields hold in GetDataForClientTranStReport. CEXCHANGEID goes through
                // Convert.ToInt16 here too, so a value it cannot convert ends in the catch and a
                // null result.
                DataSet cDSData = cMainReportsObj.GetDataForExceptionalHoldReport(vExcHoldSC.NFIRMNUMBER,
                                                                                 vExcHoldSC.REPORTOUTPUTTYPE.ToString(),
                                                                                 vExcHoldSC.cOption,
                                                                                 vExcHoldSC.DTRANSFROMDATE,
                                                                                 vExcHoldSC.DTRANSTODATE,
                                                                                 vExcHoldSC.CBRANCHCODE,
                                                                                 vExcHoldSC.CGROUPCODE,
                                                                                 vExcHoldSC.CFROMFAMILYCODE,
                                                                                 vExcHoldSC.CTOFAMILYCODE,
                                                                                 vExcHoldSC.ALPHA,
                                                                                 vExcHoldSC.CFROMCLIENTNAME,
                                                                                 vExcHoldSC.CTOCLIENTNAME,
                                                                                 vExcHoldSC.CODE,
                                                                                 vExcHoldSC.CFROMCLIENTID,
                                                                                 vExcHoldSC.CTOCLIENTID,
                                                                                 vExcHoldSC.NONE,
                                                                                 vExcHoldSC.UDSClients,
                                                                                 vExcHoldSC.dHoldDate,
                                                                                 vExcHoldSC.SHOWVALUATION,
                                                                                 vExcHoldSC.DMARKETDATE,
                                                                                 Convert.ToInt16(vExcHoldSC.CEXCHANGEID),
                                                                                 vExcHoldSC.IsLedger,
                                                                                 vExcHoldSC.dLedgerDate,
                                                                                 vExcHoldSC.NSORTORDER,
                                                                                 vExcHoldSC.IsClientList,
                                                                                 vExcHoldSC.IsShowPledgee,
                                                                                 vExcHoldSC.Ispermenentaddr,
                                                                                 vExcHoldSC.IsEasyClient,
                                                                                 vExcHoldSC.IsExcludeEasyClient,
                                                                                 vExcHoldSC.IsExcludeDigital,
                                                                                 vExcHoldSC.IsDigital,
                                                                                 vExcHoldSC.dAcOpenFromDate,
                                                                                 vExcHoldSC.dAcOpenToDate,
                                                                                 vExcHoldSC.CCLIENTSTATUS,
                                                                                 vExcHoldSC.FinancialYear,
                                                                                 vExcHoldSC.cFormName,
                                                                                 vExcHoldSC.IsBranchLogin,
                                                                                 vExcHoldSC.UserName,
                                                                                 ref vRetErrMsg, true);

                // Same prefix rule as the transaction statement: after Trim, the first two
                // characters must be exactly "OK".
                if (vRetErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return cDSData;
            }
            catch (Exception ex)
            {
                // Passes the exception to DALException.SendException and returns null, so a
                // conversion failure in the arguments and a database error look the same to the
                // caller.
                DALException.SendException(ex);
                return null;
            }

        }

        /// <summary>
        /// Used For GetListForTranHoldReport.
        /// </summary>
        /// <param name="vTransactionHoldExcHoldParamSC">type of param user have to pass.</param>
        /// <returns>System.Data.DataTable Object.</returns>
        public DataTable GetListForTranHoldReport(TransactionHoldExcHoldParamSC vTransactionHoldExcHoldParamSC)
        {
            // Starts empty and is filled by the callee through ref; both branches below share it
            // and the single check after them.
            string vRetErrMsg = "";
            DataTable cDataTable = null;

            try
            {
                MainReport objMainReport = new MainReport();
                objMainReport.OraConnection = currentDatabase;

                // Only the exact, case-sensitive option "AccountClosedTranHolding" sends
                // dAcCloseFromDate and dAcCloseToDate in the eighth and ninth positions; any other
                // option, including null, sends dAcOpenFromDate and dAcOpenToDate there instead.
                // Every other argument is the same in both calls, and cOption itself is always
                // forwarded. This report reads DFROMDATE, DTODATE and CFINANCIALYEAR where the
                // statement reports read DTRANSFROMDATE, DTRANSTODATE and FinancialYear, so those
                // fields must be set on the parameter object for this call.
                if (vTransactionHoldExcHoldParamSC.cOption == "AccountClosedTranHolding")
                    cDataTable = objMainReport.GetListForTranHoldReport(vTransactionHoldExcHoldParamSC.NFIRMNUMBER,
                                                                        vTransactionHoldExcHoldParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                        vTransactionHoldExcHoldParamSC.CCLIENTSTATUS,
                                                                        vTransactionHoldExcHoldParamSC.cOption,
                                                                        vTransactionHoldExcHoldParamSC.DFROMDATE,
                                                                        vTransactionHoldExcHoldParamSC.DTODATE,
                                                                        vTransactionHoldExcHoldParamSC.dHoldDate,
                                                                        vTransactionHoldExcHoldParamSC.dAcCloseFromDate,
                                                                        vTransactionHoldExcHoldParamSC.dAcCloseToDate,
                                                                        vTransactionHoldExcHoldParamSC.CFROMCLIENTID,
                                                                        vTransactionHoldExcHoldParamSC.IsBranchLogin,
                                                                        vTransactionHoldExcHoldParamSC.CFINANCIALYEAR,
                                                                        vTransactionHoldExcHoldParamSC.UserName,
                                                                        ref vRetErrMsg, true);
                else
                    cDataTable = objMainReport.GetListForTranHoldReport(vTransactionHoldExcHoldParamSC.NFIRMNUMBER,
                                                                        vTransactionHoldExcHoldParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                        vTransactionHoldExcHoldParamSC.CCLIENTSTATUS,
                                                                        vTransactionHoldExcHoldParamSC.cOption,
                                                                        vTransactionHoldExcHoldParamSC.DFROMDATE,
                                                                        vTransactionHoldExcHoldParamSC.DTODATE,
                                                                        vTransactionHoldExcHoldParamSC.dHoldDate,
                                                                        vTransactionHoldExcHoldParamSC.dAcOpenFromDate,
                                                                        vTransactionHoldExcHoldParamSC.dAcOpenToDate,
                                                                        vTransactionHoldExcHoldParamSC.CFROMCLIENTID,
                                                                        vTransactionHoldExcHoldParamSC.IsBranchLogin,
                                                                        vTransactionHoldExcHoldParamSC.CFINANCIALYEAR,
                                                                        vTransactionHoldExcHoldParamSC.UserName,
                                                                        ref vRetErrMsg, true);


                // Applies after either branch: a status of "OK" returns the table, while "NO DATA"
                // returns null and drops any rows the callee filled.
                if (vRetErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return cDataTable;
            }
            catch (Exception ex)
            {
                // As elsewhere in this class, exceptions stop here and the caller only receives
                // null.
                DALException.SendException(ex);
                return null;
            }
        }


        #endregion Public Methods

    }
}
