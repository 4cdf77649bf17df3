/*
 * Produces the debit/credit ageing report and provides the freeze-account call. The ageing query
 * can first look up the firm's previous financial year in tblsetup and then passes that year,
 * along with twelve date periods, branch and family filters, amount conditions and hold and market
 * dates, to the report library. A status that starts with OK counts as success. The second method
 * runs a stored procedure directly through the Enterprise Library database object and returns its
 * result text. Both methods report exceptions through DALException; the query returns null on
 * failure and the save returns an empty string.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace DAL.MISReport
{
    public sealed class ReportDebitCreditAgingAnalysisDAL : DALBase
    {
        public ReportDebitCreditAgingAnalysisDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region PublicMethods
        /// <summary>
        /// lcPreviewsYearStr stays null unless IsPreviewsYear is set, so the library gets a null
        /// previous year for a current-year report.
        /// </summary>
        public DataTable GetDataForDebitCreditAging(DebitCreditAgingAnalysisParamSC vDebitCreditAgingAnalysisParamSC)
        {
            string strResult = "";
            string lcPreviewsYearStr = null;
            DbCommand DbCmd = null;
            try
            {
                if (vDebitCreditAgingAnalysisParamSC.IsPreviewsYear == true)
                {
                    // Bind variables keep the year and firm values out of the SQL text. MAX over
                    // the years lower than the current one picks the closest earlier year recorded
                    // for this firm.
                    string qryGetYear = "select max(cfinancialyear) as mprevyear from tblsetup where cfinancialyear<:cfinancialyear and nfirmnumber=:nfirmnumber  ";
                    DataTable dverify = new DataTable();
                    DbCmd = currentDatabase.GetSqlStringCommand(qryGetYear.ToString());
                    currentDatabase.AddInParameter(DbCmd, "cfinancialyear", DbType.String, vDebitCreditAgingAnalysisParamSC.CFINANCIALYEAR);
                    currentDatabase.AddInParameter(DbCmd, "nfirmnumber", DbType.Int64, vDebitCreditAgingAnalysisParamSC.NFIRMNUMBER);
                    // An aggregate query with no GROUP BY always returns one row, so Rows[0]
                    // exists even when the firm has no earlier year.
                    dverify = currentDatabase.ExecuteDataSet(DbCmd).Tables[0];
                    // When no earlier year exists, MAX gives NULL. DBNull converts to an empty
                    // string, so the library then receives "" rather than null.
                    lcPreviewsYearStr = dverify.Rows[0]["mprevyear"].ToString();
                }
                TelraVio.MISReports objMISReport = new TelraVio.MISReports();
                objMISReport.OraConnection = currentDatabase;

                DataTable dt;

                // Arguments are positional and must keep the library's order. The previous-year
                // string goes between cIsBalCheck and the hold and market dates.
                dt = objMISReport.GetDataForDebitCreditAging(vDebitCreditAgingAnalysisParamSC.NFIRMNUMBER,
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
                     lcPreviewsYearStr,
                    
                     vDebitCreditAgingAnalysisParamSC.dtHoldDate,
                     vDebitCreditAgingAnalysisParamSC.dtMktDate,
                     vDebitCreditAgingAnalysisParamSC.IsHoldValue,
                     ref strResult, true);

                // Only the first two characters are compared, so any status that begins with OK is
                // accepted. A null status, or one shorter than two characters, throws here, and
                // the catch turns that into a null return.
                if (strResult.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }
        /// <summary>
        /// Calls sp_freezeaccount for the firm with the vICUACT and vICFILENAME values and returns
        /// the procedure's result text. If the call throws, the exception is reported and an empty
        /// string is returned.
        /// </summary>
        public string SaveDataForDebitCreditAging(int vINFIRMNUMBER, string vICUACT, string vICFILENAME)
        {
            string strResult = string.Empty;
            DbCommand dbCommand = null;

            try
            {
                // The procedure is called by its full package-qualified name.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_freezeaccount");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "vINFIRMNUMBER", DbType.Int32, vINFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "vICUACT", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "vICFILENAME", DbType.String, vICFILENAME);
                currentDatabase.ExecuteNonQuery(dbCommand);
                // The result is read from the same command after execution, so it must come after
                // ExecuteNonQuery.
                strResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed on both the success and the exception path. Any reads
                // from it must therefore finish before this block runs.
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return strResult;
        }
        #endregion
    }
}
