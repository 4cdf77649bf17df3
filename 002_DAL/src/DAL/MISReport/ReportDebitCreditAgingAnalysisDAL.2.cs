/*
 * Builds the Debit Credit Aging report and runs a stored procedure that freezes client accounts.
 * The report path can first look up the firm's previous financial year. It then calls the TelraVio
 * library once with the requested debit/credit option. When the option begins with "A", the first
 * pass has rows and cIsNewCheck is set, it calls the library a second time with the option forced
 * to "D" and merges the two results. One status string is shared by both calls, and every status
 * check keys on its first two characters. The freeze method runs on its own: it executes one
 * procedure and returns the result string that the DALDatabase helpers read.
 */
#region Namespace Declration
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model.MISReports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
#endregion Namespace Declration
namespace DAL.MISReport
{
    /// <summary>
    /// This class contains functions related to Debit Credit Aging Analysis Report.
    /// Function for MIS:32 Debit Credit Aging Analysis Report.
    /// </summary>
    public sealed class ReportDebitCreditAgingAnalysisDAL : DALBase
    {
        #region Constructor.

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDebitCreditAgingAnalysisDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion Constructor.

        #region Private Methods

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// This function returns the data for Debit Credit Aging Report.
        /// </summary>
        /// <param name="vDebitCreditAgingAnalysisParamSC"></param>
        /// <returns></returns>
        public DataTable GetDataForDebitCreditAging(DebitCreditAgingAnalysisParamSC vDebitCreditAgingAnalysisParamSC)
        {

            // Holds the first-pass table only on the two-pass path; otherwise it stays an empty
            // table.
            DataTable lDTAmountDes2 = new DataTable();
            DataTable lDTAmountDes1 = new DataTable();
            // Shared by both library calls, and reset between them so the last check reflects the
            // second call.
            string lcErrMsg = string.Empty;
            // Assigned only when the previous-year lookup runs.
            DbCommand lDbCommandGetData = null;
            try
            {
                // Stays null unless IsPreviewsYear is true; it is passed to the library as the
                // period argument either way.
                string lcperiod = null;
                if (vDebitCreditAgingAnalysisParamSC.IsPreviewsYear == true)
                {
                    // Finds the latest financial year strictly before the requested one for the
                    // same firm; the bind names match the AddInParameter names below.
                    string vQueery = "select max(cfinancialyear) as mprevyear from tblsetup where cfinancialyear<:cfinancialyear and nfirmnumber=:nfirmnumber  ";
                    DataTable ldTbladd = new DataTable();
                    lDbCommandGetData = currentDatabase.GetSqlStringCommand(vQueery.ToString());
                    currentDatabase.AddInParameter(lDbCommandGetData, "cfinancialyear", DbType.String, vDebitCreditAgingAnalysisParamSC.CFINANCIALYEAR);
                    currentDatabase.AddInParameter(lDbCommandGetData, "nfirmnumber", DbType.Int64, vDebitCreditAgingAnalysisParamSC.NFIRMNUMBER);
                    // MAX without GROUP BY returns one row even when no earlier year exists, so
                    // Rows[0] is always there, and its value is DBNull in that case.
                    ldTbladd = currentDatabase.ExecuteDataSet(lDbCommandGetData).Tables[0];
                    // DBNull.ToString() gives an empty string, so with no earlier year lcperiod
                    // becomes "" instead of staying null.
                    lcperiod = ldTbladd.Rows[0]["mprevyear"].ToString();

                }
                // First pass, run with the option exactly as requested.
                TelraVio.MISReports oMISReports = new TelraVio.MISReports();
                oMISReports.OraConnection = currentDatabase;
                lDTAmountDes1 = oMISReports.GetDataForDebitCreditAging(vDebitCreditAgingAnalysisParamSC.NFIRMNUMBER,
                                                                        vDebitCreditAgingAnalysisParamSC.UpToDate,
                                                                        vDebitCreditAgingAnalysisParamSC.CFINANCIALYEAR,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod1,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod2,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod3,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod4,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod5,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod6,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod7,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod8,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod9,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod10,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod11,
                                                                        vDebitCreditAgingAnalysisParamSC.nDatePeriod12,
                                                                        vDebitCreditAgingAnalysisParamSC.CBRANCHCODE,
                                                                        vDebitCreditAgingAnalysisParamSC.CFROMFAMILYCODE,
                                                                        vDebitCreditAgingAnalysisParamSC.cDebitCreditOption,
                                                                        vDebitCreditAgingAnalysisParamSC.cSelection,
                                                                        vDebitCreditAgingAnalysisParamSC.cCondition,
                                                                        vDebitCreditAgingAnalysisParamSC.nAmount,
                                                                        vDebitCreditAgingAnalysisParamSC.cIsBalCheck,
                                                                        vDebitCreditAgingAnalysisParamSC.cIsNewCheck,
                                                                        lcperiod,
                                                                        vDebitCreditAgingAnalysisParamSC.dtHoldDate,
                                                                        vDebitCreditAgingAnalysisParamSC.dtMktDate,
                                                                        vDebitCreditAgingAnalysisParamSC.IsHoldValue,
                                                                        ref lcErrMsg,
                                                                        true);

                
                // The null test comes first, so Rows is never read on a null table. An empty
                // cDebitCreditOption makes Substring throw, which ends in the catch. Example: an
                // option beginning with "A", cIsNewCheck true and 10 rows take the two-pass path;
                // an option of "D" never does.
                if (lDTAmountDes1 != null && lDTAmountDes1.Rows.Count > 0 && (vDebitCreditAgingAnalysisParamSC.cDebitCreditOption.Substring(0, 1) == "A" && vDebitCreditAgingAnalysisParamSC.cIsNewCheck == true))
                {
                    // The first pass's status is checked before its table is kept, so a failed
                    // first pass returns null without a second call.
                    if (lcErrMsg.Trim().Substring(0, 2) != "OK") return null;
                    lcErrMsg = string.Empty;
                    // Keeps the first-pass table before lDTAmountDes1 is reused for the second
                    // result.
                    lDTAmountDes2 = lDTAmountDes1;
                    TelraVio.MISReports oMISReports1 = new TelraVio.MISReports();
                    oMISReports1.OraConnection = currentDatabase;
                    // The second pass repeats every argument of the first except the option, which
                    // is forced to "D".
                    lDTAmountDes1 = oMISReports.GetDataForDebitCreditAging(vDebitCreditAgingAnalysisParamSC.NFIRMNUMBER,
                                                                            vDebitCreditAgingAnalysisParamSC.UpToDate,
                                                                            vDebitCreditAgingAnalysisParamSC.CFINANCIALYEAR,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod1,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod2,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod3,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod4,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod5,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod6,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod7,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod8,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod9,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod10,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod11,
                                                                            vDebitCreditAgingAnalysisParamSC.nDatePeriod12,
                                                                            vDebitCreditAgingAnalysisParamSC.CBRANCHCODE,
                                                                            vDebitCreditAgingAnalysisParamSC.CFROMFAMILYCODE,
                                                                            "D",
                                                                            vDebitCreditAgingAnalysisParamSC.cSelection,
                                                                            vDebitCreditAgingAnalysisParamSC.cCondition,
                                                                            vDebitCreditAgingAnalysisParamSC.nAmount,
                                                                            vDebitCreditAgingAnalysisParamSC.cIsBalCheck,
                                                                            vDebitCreditAgingAnalysisParamSC.cIsNewCheck,
                                                                            lcperiod,
                                                                            vDebitCreditAgingAnalysisParamSC.dtHoldDate,
                                                                            vDebitCreditAgingAnalysisParamSC.dtMktDate,
                                                                            vDebitCreditAgingAnalysisParamSC.IsHoldValue,
                                                                            ref lcErrMsg,
                                                                            true);
                    // A failed second status throws away both passes and returns null.
                    if (lcErrMsg.Trim().Substring(0, 2) != "OK") return null;
                    // The first-pass rows are merged into the "D" table. DataTable.Merge matches
                    // rows by primary key when one is defined and otherwise appends them; for
                    // example, with no key, 10 first-pass rows and 4 "D" rows give 14 rows.
                    lDTAmountDes1.Merge(lDTAmountDes2);
                }
                // On the one-pass path this is the only status check. On the two-pass path it
                // re-reads the second call's status, which is already known to start with "OK". A
                // status shorter than two characters makes Substring throw, which returns null
                // through the catch.
                if (lcErrMsg.Trim().Substring(0, 2) != "OK") return null;
                return lDTAmountDes1;
            }
            catch (Exception exc)
            {
                // The exception is reported and not rethrown, so null stands for every failure of
                // this method.
                DALException.SendException(exc);
                return null;
            }

        }

        #endregion Public Methods

        #region Public Methods For Client Freezeze

        /// <summary>
        /// This fuction Freez client accounts.
        /// </summary>
        /// <param name="vINFIRMNUMBER">Firm number.</param>
        /// <param name="vICUACT">User account.</param>
        /// <param name="vICFILENAME">File Name</param>
        /// <returns></returns>
        public string SaveDataForDebitCreditAging(int vINFIRMNUMBER, string vICUACT, string vICFILENAME)
        {
            // Stays empty if anything in the try throws, so an empty string is what callers see on
            // failure.
            string lcResult = string.Empty;
            DbCommand lDbCommand = null;
            try
            {
                // Calls dpcdsl.pk_executequerytransactions.sp_freezeaccount, sending the firm
                // number and the file name as its inputs.
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_freezeaccount");
                // DALDatabase.SetResult prepares the command before the inputs are added, and
                // GetResult reads from the same command after execution; the two are paired around
                // the call.
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "vINFIRMNUMBER", DbType.Int32, vINFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "vICFILENAME", DbType.String, vICFILENAME);
                // A non-query call: no rows come back, only the result that GetResult reads next.
                currentDatabase.ExecuteNonQuery(lDbCommand);
                // Whatever string GetResult produces is returned as it is, with no "OK" check
                // here.
                lcResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception exc)
            {
                // Not rethrown, so the method still returns, with lcResult empty unless GetResult
                // had already run.
                DALException.SendException(exc);
            }
            finally
            {
                // The command is disposed whether the call succeeded or threw.
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            // Returns the procedure's result, or an empty string if it failed.
            return lcResult;
        }

        #endregion Public Methods For Client Freezeze
    }
}
