/*
 * Runs a stored procedure that returns corporate-action ISIN setup details between two setup
 * dates. The rows go to the caller's reader instead of being returned. The constructor only passes
 * the current user on to DALBase, and the method uses DALBase's currentDatabase.
 */
using System;
using DAL;
using Model.Authentication;
using Model.Reports.Main_Reports;         

namespace BelmeRa.DAL.Reports  
{
    public sealed class CAISNDetailsReportDAL : DALBase
    {
        public CAISNDetailsReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetCaisinDetailsReport(CAISNDetailsReportParam vCAISNDetailsReportParam, DALBase.BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand command = null;
            string vQuery = string.Empty;
            try
            {
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_corporateaction.sp_getcaisindetails");
                // Both dates are sent as dd/MM/yyyy strings, not as date types, so the procedure
                // must parse that layout. A day or month below ten gets a leading zero, as in
                // 05/03.
                currentDatabase.AddInParameter(command, "idsetupdatefrom", System.Data.DbType.String, vCAISNDetailsReportParam.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "idsetupdateto", System.Data.DbType.String, vCAISNDetailsReportParam.DTODATE.ToString("dd/MM/yyyy"));
                // The cursor name must match the procedure's output parameter. The rows are read
                // through vBorrowReader, and the command is disposed in finally whether or not the
                // call succeeds.
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_caisindetails");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }
    }
}
