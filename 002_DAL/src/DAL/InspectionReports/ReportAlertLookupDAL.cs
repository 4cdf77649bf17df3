/*
 * Reads the CDSL alert lookup lists (themes, statuses, frequencies and transaction types) from the
 * pk_cdslalerts package, and saves alert theme settings. Each reader builds a stored procedure
 * command on the current database, registers its output cursors and lets DALDatabase.ExecuteReader
 * fill the caller's BorrowReader. Commands are disposed in finally blocks, and errors are caught
 * and passed to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.InspectionReports;

namespace DAL.InspectionReports
{
    public class ReportAlertLookupDAL:DALBase
    {
        public ReportAlertLookupDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Registers two output cursors, theme and frequency, on one command, so a single procedure
        /// call supplies both lists. Nothing is returned; the caller reads the rows from
        /// vBorrowReader.
        /// </summary>
        public void GetReportAlertThemeDetls(BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslalerts.sp_getalerttheme");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_alerttheme");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_alertfrequency");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                // Disposal sits in finally so the command is released whether the call succeeds or
                // the exception path is taken.
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as the theme read, but with a single status cursor.
        /// </summary>
        public void GetReportAlertStatusDetls(BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslalerts.sp_getalertstatus");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_alertstatus");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Supplies only the frequency cursor, which the theme read also registers alongside the
        /// themes.
        /// </summary>
        public void GetReportAlertFrequencyDetls(BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslalerts.sp_getalertfrequency");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_alertfrequency");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Same pattern again, with one cursor of transaction types.
        /// </summary>
        public void GetReportAlertTransactionDetls(BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslalerts.sp_getalerttrantype");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_alerttrantype");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Saves an alert's check frequency and transaction count through sp_savealerttheme and
        /// returns the text read from ocresult. An empty string comes back if the exception path is
        /// taken and SendException returns.
        /// </summary>
        public string SaveReportAlertFrequencyDtls(ReportAlertThemeSC ReportAlertThemeParam)
        {
            string strRetVal = string.Empty;
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslalerts.sp_savealerttheme");

                // SetResult is called before the in parameters are added, as every save in this
                // document does.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "inalertnumber", DbType.Double, ReportAlertThemeParam.NALERTNUMBER);
                currentDatabase.AddInParameter(cmd, "inchkfrequency", DbType.Double, ReportAlertThemeParam.NCHKFREQUENCY);
                currentDatabase.AddInParameter(cmd, "innooftransactions", DbType.Double, ReportAlertThemeParam.NNOOFTRANSACTIONS);
                currentDatabase.ExecuteNonQuery(cmd);
                // Unlike the other saves here, which use GetResult, the outcome is read by name
                // through GetValue after execution.
                strRetVal = DALDatabase.GetValue(currentDatabase, cmd, "ocresult");
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return strRetVal;
        }
    }

    
}
