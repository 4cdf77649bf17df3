/*
 * Runs the daily-hits stored procedure for one firm and date range and streams its six result
 * cursors into a caller-supplied BorrowReader. Nothing is returned; the caller reads the results
 * from that reader after the call.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using DAL;
using System;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Data.Common;

namespace BelmeRa.DAL.Utilities
{
        public sealed class DailyHitReportDAL : DALBase
        {
            /// <summary>
            /// currentDatabase, used by every call below, is inherited from DALBase. The
            /// constructor only forwards the user object to the base class.
            /// </summary>
            public DailyHitReportDAL(UserSC vCurrUserObj)
                : base(vCurrUserObj)
            {
            }
            public void GetDailyHitsDetails(DailyHitReportParamSC vDailyHitReportParamSC, BorrowReader vBorrowReader)
            {
                DbCommand oCmd = null;
                string vResult = string.Empty;
                try
                {
                    oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getdailyhits");
                    currentDatabase.AddInParameter(oCmd, "InFirmNumber", DbType.Int32, vDailyHitReportParamSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(oCmd, "IcDetails", DbType.String,  vDailyHitReportParamSC.COTHERDETAILS);
                    currentDatabase.AddInParameter(oCmd, "IcMenuname", DbType.String, vDailyHitReportParamSC.CMENUSELECTION);
                    currentDatabase.AddInParameter(oCmd, "IcOpertor", DbType.String, vDailyHitReportParamSC.COPERATORSELECTION);
                    // Dates are sent as day/month/year strings, so 5 March 2024 becomes
                    // "05/03/2024". The "/" in a .NET custom format is the current culture's date
                    // separator, so under a culture that uses "-" the value would be "05-03-2024".
                    currentDatabase.AddInParameter(oCmd, "IcFromdate", DbType.String, vDailyHitReportParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(oCmd, "IcTodate", DbType.String, vDailyHitReportParamSC.DTODATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(oCmd, "icfiredfrom", DbType.String, vDailyHitReportParamSC.AllSOFTWARE);
                    // The six output cursors are added after all the inputs. The order of these
                    // calls is the order of the output parameters on the command.
                    DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_menuname_table out sys_refcursor");
                    DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_username_table out sys_refcursor");
                    DALDatabase.AddCursor(currentDatabase, oCmd, " cur_out_dailyhit_table out sys_refcursor");
                    DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_summaryoption_table out sys_refcursor");
                    DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_summaryoperator_table out sys_refcursor");
                    DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_summarytotal_table out sys_refcursor");
                    DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader, true);

                }
                catch (Exception ex)
                {
                    // Any failure, including one raised by the database call, is handed to
                    // DALException.SendException. Whatever that does, the finally block still
                    // disposes the command.
                    DALException.SendException(ex);
                }
                finally
                {
                    // oCmd stays null if GetStoredProcCommand itself failed, which is why the null
                    // check is needed.
                    if (oCmd != null)
                        oCmd.Dispose();
                }
            }
        }
}
