/*
 * Fetches daily usage counts for one firm, filtered by menu, operator, other details, source
 * software and a date range, through one stored procedure. The procedure's six ref cursors are
 * registered in order and the results are streamed into the caller's BorrowReader. Nothing is
 * returned. Errors go to DALException.SendException, and the command is disposed in finally.
 */
using Model.Utilities;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using DAL;
using Model;
using Model.Authentication;
namespace BelmeRa.DAL.Utilities
{
    public sealed class DailyHitReportDAL : global::DAL.DALBase
    {
        public DailyHitReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
        /// <summary>
        /// All filters come from the single DailyHitReportParamSC object; the result sets reach the
        /// caller only through vBorrowReader.
        /// </summary>
        public void GetDailyHitsDetails(DailyHitReportParamSC vDailyHitReportParamSC, BorrowReader vBorrowReader)
        {
            #region Declaration 
            DbCommand cmd = null;
            string vGetResult = string.Empty;
            #endregion Declaration 
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getdailyhits");
                currentDatabase.AddInParameter(cmd, "InFirmNumber", DbType.Int32, vDailyHitReportParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "IcDetails", DbType.String, vDailyHitReportParamSC.COTHERDETAILS);
                currentDatabase.AddInParameter(cmd, "IcMenuname", DbType.String, vDailyHitReportParamSC.CMENUSELECTION);
                currentDatabase.AddInParameter(cmd, "IcOpertor", DbType.String, vDailyHitReportParamSC.COPERATORSELECTION);
                // Both dates are sent as text, not as date parameters. In a custom format the "/"
                // becomes the current culture's date separator, so the exact text depends on the
                // thread culture. For example, day 5 of month 3 begins "05" then "03".
                currentDatabase.AddInParameter(cmd, "IcFromdate", DbType.String, vDailyHitReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "IcTodate", DbType.String, vDailyHitReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "icfiredfrom", DbType.String, vDailyHitReportParamSC.AllSOFTWARE);
                // The cursors are registered in this order: menu names, user names, daily hits,
                // then summaries by option, by operator and in total.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_menuname_table out sys_refcursor");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_username_table out sys_refcursor");
                DALDatabase.AddCursor(currentDatabase, cmd, " cur_out_dailyhit_table out sys_refcursor");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_summaryoption_table out sys_refcursor");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_summaryoperator_table out sys_refcursor");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_summarytotal_table out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                // cmd stays null if building the command failed.
                if (cmd != null)
                    cmd.Dispose();

            }
        }
    }
}
