/*
 * Runs a stored procedure that returns two cursors and loads them into a DataSet as a main table
 * and a summary table. The GST flag decides which of two procedures is called, and both take the
 * firm number and the date range as dd/MM/yyyy text. On an exception the DataSet is still
 * returned, empty or partly filled, so callers receive a DataSet rather than null.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;


namespace DAL.MISReport
{
    public sealed class ReportServiceTaxRegisterDAL : DALBase
    {
        public ReportServiceTaxRegisterDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get Details For ServiceTax MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportServiceTaxParamSC vReportServiceTaxParamSC </param>
        /// <returns> DataSet </returns>
        public DataSet GetDataForServiceTax(ReportServiceTaxParamSC vReportServiceTaxParamSC)
        {
            DataSet DS = new DataSet();
            DbCommand dbCommand = null;
            try
            {
                // When ISGST is false the plain service tax procedure runs; when it is true the
                // GST procedure runs. Both use the same parameters and cursors.
                if (vReportServiceTaxParamSC.ISGST==false)
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.PK_DATA.sp_servicetaxcal");
                }
                else
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.PK_DATA.sp_servicetaxgstcal");
                }
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vReportServiceTaxParamSC.NFIRMNUMBER);
                // No culture is given, so the slash in the format is replaced by the current
                // culture's date separator. This differs from the invariant formatting used by the
                // other maker-checker code.
                currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, vReportServiceTaxParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String, vReportServiceTaxParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // The cursors must be added in this order: LoadDataSet matches result sets to
                // table names by position, so the first cursor fills TblServiceMainTax and the
                // second fills TblServiceSummaryTax.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_second_table");
                string[] vtableName = { "TblServiceMainTax", "TblServiceSummaryTax" };
                currentDatabase.LoadDataSet(dbCommand, DS, vtableName);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                // The command is disposed in every case, including after an exception, before DS
                // is returned.
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return DS;
        }
    }
}
