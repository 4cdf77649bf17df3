/*
 * Loads the service tax register, or the GST register when ISGST is set, by calling a stored
 * procedure directly rather than through MISReports. The firm number and date range go in as
 * parameters. Two output cursors come back and are loaded into one DataSet as a main table and a
 * summary table.
 */
using Model;
using Model.Authentication;
using Model.MISReports;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.MISReport
{
    public sealed class ReportServiceTaxRegisterDAL : DALBase
    {
        public ReportServiceTaxRegisterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataSet GetDataForServiceTax(ReportServiceTaxParamSC vReportServiceTaxParamSC)
        {
            // The DataSet is created up front so one is always returned. After an exception it may
            // be empty, and callers cannot tell that apart from a period with no rows.
            DataSet data = new DataSet();
            DbCommand objCommand = null;

            try
            {
                if (vReportServiceTaxParamSC.ISGST == false)
                {
                   // get data for service tax report
                    objCommand = currentDatabase.GetStoredProcCommand("dpcdsl.PK_DATA.sp_servicetaxcal");
                }
                else
                {
                    //get data for gst report
                    objCommand = currentDatabase.GetStoredProcCommand("dpcdsl.PK_DATA.sp_servicetaxgstcal");
                }
                DALDatabase.SetResult(currentDatabase, objCommand);
                currentDatabase.AddInParameter(objCommand, "infirmnumber", DbType.Int64, vReportServiceTaxParamSC.NFIRMNUMBER);
                // Both dates are sent as dd/MM/yyyy strings rather than as date values.
                currentDatabase.AddInParameter(objCommand, "icfromdate", DbType.String, vReportServiceTaxParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(objCommand, "ictodate", DbType.String, vReportServiceTaxParamSC.DTODATE.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, objCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, objCommand, "cur_out_second_table");
                // The names bind to the cursors in the order they were added: cur_out_first_table
                // fills TblServiceMainTax and cur_out_second_table fills TblServiceSummaryTax.
                // Reordering either list swaps the tables.
                string[] TabName = { "TblServiceMainTax", "TblServiceSummaryTax" };
                currentDatabase.LoadDataSet(objCommand, data, TabName);
            }
            catch (Exception objException) { DALException.SendException(objException); }
            finally { if (objCommand != null) objCommand.Dispose(); }
            return data;
        }


    }
}
