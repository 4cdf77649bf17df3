/*
 * Fetches transaction fee breakup data for service tax or GST at three levels. The first two
 * levels call stored procedures directly: ISGST chooses between a GST package and a non-GST
 * package, and only the GST path sends a rate. The list returns a DataSet whose table count
 * depends on that choice, and the zoom narrows to one fee code and returns a single table. The
 * sub-zoom goes through MISReports for one client, fee code and bill number. Exceptions are
 * forwarded to DALException.SendException; the list still returns its DataSet, while the zoom and
 * sub-zoom return null.
 */
using TelraVio;
using Model.Reports;
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using DAL;

namespace DAL.MISReport
{
    public sealed class ReportTransactionBreakupDAL : DALBase
    {
        public ReportTransactionBreakupDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
      
        public DataSet GetDataForTranBreakup(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            DataSet data = new DataSet();
            DbCommand objCommand = null;

            try
            {
                // The table names are set in the branch below to match the cursors added, because
                // LoadDataSet pairs names with result cursors in order.
                string[] TabName = null;

                // get data for service tax report
                if(vReportTransactionBreakupParamSC.ISGST)
                    objCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslservicetaxGST.sp_cdslallservicetaxquery");
                else
                    objCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslservicetaxnew.sp_cdslallservicetaxquery");
               
                currentDatabase.AddInParameter(objCommand, "infirmnumber", DbType.Int64, vReportTransactionBreakupParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(objCommand, "icFromdate", DbType.String, vReportTransactionBreakupParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(objCommand, "icTodate", DbType.String, vReportTransactionBreakupParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // A null, empty or whitespace branch code is replaced by a fixed string of spaces,
                // so the procedure always receives a branch value. For example, null or "  "
                // becomes the space string, while "BR01" is sent as is.
                currentDatabase.AddInParameter(objCommand, "icBranchcode", DbType.String, (string.IsNullOrWhiteSpace(vReportTransactionBreakupParamSC.CBRANCHCODE) ? "          " : vReportTransactionBreakupParamSC.CBRANCHCODE));

                // The rate is bound only for the GST procedure. The non-GST procedure receives no
                // inrate parameter at all.
                if (vReportTransactionBreakupParamSC.ISGST)
                    currentDatabase.AddInParameter(objCommand, "inrate", DbType.Double, vReportTransactionBreakupParamSC.NCDSLNEWRATE);
                
                   
                DALDatabase.AddCursor(currentDatabase, objCommand, "cur_out_first_table");

                // GST adds a second cursor and two table names, TblServiceTax then
                // TblServiceAllTax. Non-GST has one cursor and only TblServiceTax, so callers must
                // not assume TblServiceAllTax exists.
                if (vReportTransactionBreakupParamSC.ISGST)
                {
                    DALDatabase.AddCursor(currentDatabase, objCommand, "cur_out_second_table");
                    TabName = new string[2] { "TblServiceTax", "TblServiceAllTax" };
                }              
                else
                    TabName = new string[1] { "TblServiceTax" };
                
                
                currentDatabase.LoadDataSet(objCommand, data, TabName);
            }
            catch (Exception objException) { DALException.SendException(objException); }
            finally
            {
                if (objCommand != null) objCommand.Dispose();
            }
            // Always returns a DataSet, which may have no tables after an exception.
            return data;
        }

        public DataTable GetDataForTranBreakupZoom(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            DataSet data = new DataSet();
            DbCommand objCommand = null;

            try
            {
                // get data for service tax report
                if(vReportTransactionBreakupParamSC.ISGST)
                    objCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslservicetaxgst.sp_cdslfeeservicetaxquery");
                else
                    objCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslservicetaxnew.sp_cdslfeeservicetaxquery");
                
                currentDatabase.AddInParameter(objCommand, "infirmnumber", DbType.Int64, vReportTransactionBreakupParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(objCommand, "icFromdate", DbType.String, vReportTransactionBreakupParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(objCommand, "icTodate", DbType.String, vReportTransactionBreakupParamSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(objCommand, "icBranchcode", DbType.String, (string.IsNullOrWhiteSpace(vReportTransactionBreakupParamSC.CBRANCHCODE) ? "          " : vReportTransactionBreakupParamSC.CBRANCHCODE));
                // The zoom repeats the list's firm, date and branch inputs and adds the fee code.
                // Branch blanking and the GST-only rate follow the same rules as the list.
                currentDatabase.AddInParameter(objCommand, "infeescode", DbType.Int64, vReportTransactionBreakupParamSC.NFEESCODE);

                if (vReportTransactionBreakupParamSC.ISGST)
                    currentDatabase.AddInParameter(objCommand, "inrate", DbType.Double, vReportTransactionBreakupParamSC.NCDSLNEWRATE);
                
                DALDatabase.AddCursor(currentDatabase, objCommand, "cur_out_first_table");
                currentDatabase.LoadDataSet(objCommand, data, "TblServiceTaxZoom");
            }
            catch (Exception objException) { DALException.SendException(objException); }
            finally
            {
                if (objCommand != null) objCommand.Dispose();
            }
            // Looking up a table by name returns null when it was never added, as after an
            // exception before LoadDataSet finished, so callers get null rather than an empty
            // table.
            return data.Tables["TblServiceTaxZoom"];
        }

        public DataTable GetDataForTranBreakupSubZoom(ReportTransactionBreakupParam vReportTransactionBreakupParam)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;

                // Unlike the two levels above, this goes through MISReports with the client ID,
                // fee code and bill number, and uses neither ISGST nor the branch code.
                DataTable data = obj_MISReports.GetDataForTranBreakupSubZoom(vReportTransactionBreakupParam.NFIRMNUMBER, vReportTransactionBreakupParam.DFROMDATE, vReportTransactionBreakupParam.DTODATE, vReportTransactionBreakupParam.CFROMCLIENTID,
                                                                             vReportTransactionBreakupParam.NFEESCODE, vReportTransactionBreakupParam.CBillNo, ref sSTATE,false);
                // An exact "OK" is required; otherwise the method returns null.
                if (sSTATE.Trim() != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }
    }
}
