/*
 * Calls three procedures in the alerts package for one firm: a summary over a date range, a save
 * of alert status keyed by an imported CSV file name, and a detail query returning two cursors.
 * The read methods pass the caller's BorrowReader to DALDatabase.ExecuteReader, while the save
 * reads an output value after execution. Dates are sent as dd/MM/yyyy strings, and each command is
 * disposed in finally whether or not it failed.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model.InspectionReports;


namespace DAL.InspectionReports
{

    public class ReportAlertSummaryDAL : DALBase
    {
        public ReportAlertSummaryDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetReportAlertSummaryList(ReportAlertSummarySC vReportAlertSummarySC, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand lcDbCmd = null;

            try
            {
                lcDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cdslalerts.sp_getalertsummary");
                // The firm number is bound as Int32 here, unlike the string binding used for the
                // upload-status procedure.
                currentDatabase.AddInParameter(lcDbCmd, "infirmnumber", System.Data.DbType.Int32, vReportAlertSummarySC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lcDbCmd, "icfromdate", System.Data.DbType.String, vReportAlertSummarySC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcDbCmd, "ictodate", System.Data.DbType.String, vReportAlertSummarySC.DTODATE.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, lcDbCmd, "cur_alertreport");

                DALDatabase.ExecuteReader(currentDatabase, lcDbCmd, vBorrowReader, true);
            }

            catch (Exception e)
            {
                DALException.SendException(e);
            }

            finally
            {
                if (lcDbCmd != null)
                    lcDbCmd.Dispose();
            }
        }

        public string SaveZoomAlertSummary(int vFirmNumber,string CsvFileName)
        {
            System.Data.Common.DbCommand lcDbCmd = null;
            string result = string.Empty;
            try
            {
                lcDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cdslalerts.sp_savealertstatus");
                // SetResult is applied before the input parameters are added. The output is then
                // read by the name ocresult once ExecuteNonQuery has run.
                DALDatabase.SetResult(currentDatabase, lcDbCmd);

                currentDatabase.AddInParameter(lcDbCmd, "infirmnumber", System.Data.DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(lcDbCmd, "icimportfilename", System.Data.DbType.String, CsvFileName);
                currentDatabase.ExecuteNonQuery(lcDbCmd);

                // If anything before this throws and SendException returns, the method returns the
                // initial empty string.
                result = DALDatabase.GetValue(currentDatabase, lcDbCmd, "ocresult");

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCmd != null)
                {
                    lcDbCmd.Dispose();
                }
            }

            return result;
        }

        public List<string> GetZoomAlertSummary(ReportAlertSummarySC vReportAlertSummary, BorrowReader vBorrowReader)
        {
            List<string> lstresult = new List<string>();
            System.Data.Common.DbCommand lcDbCmd = null;
            try
            {

                lcDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslalerts.sp_getalertdetailsdata");
                currentDatabase.AddInParameter(lcDbCmd, "infirmnumber", System.Data.DbType.Int32, vReportAlertSummary.NFIRMNUMBER);
                currentDatabase.AddInParameter(lcDbCmd, "icfromdate", System.Data.DbType.String, vReportAlertSummary.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcDbCmd, "ictodate", System.Data.DbType.String, vReportAlertSummary.DTODATE.ToString("dd/MM/yyyy"));
                // The alert number is bound as a string even though the date bounds use the same
                // format as the summary call.
                currentDatabase.AddInParameter(lcDbCmd, "inalertnumber", System.Data.DbType.String, vReportAlertSummary.NALERTNUMBER);
                DALDatabase.AddCursor(currentDatabase, lcDbCmd, "cur_alertstatus");
                // Two cursors are registered on one command in this order, status first and then
                // data, for a single ExecuteReader call. Unlike the other reads here, no true flag
                // is passed.
                DALDatabase.AddCursor(currentDatabase, lcDbCmd, "cur_alertdata");
                DALDatabase.ExecuteReader(currentDatabase, lcDbCmd, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCmd != null)
                {
                    lcDbCmd.Dispose();
                }
            }
            return lstresult;
        }


    }

}
