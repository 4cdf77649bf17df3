/*
 * Runs two stored procedures of the chequebook package against the current database. The fetch
 * method sends a firm number, an account-type string and a date range, and hands three result
 * cursors to the caller's reader. It returns a starting book number taken from an output
 * parameter. The save method sends one issue record and returns the procedure's result message.
 * Both methods build the command from currentDatabase, pass exceptions to
 * DALException.SendException and dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

using DAL;

using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL.Masters
{
    public sealed class AutoDISBookIssueDAL : DALBase
    {
        /// <summary>
        /// Stores the user object given to the constructor, besides passing it to the base class;
        /// the code shown here only writes it.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public AutoDISBookIssueDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Rows go to vBorrowReader rather than being returned; the return value is the start book
        /// number, or 0 when the output is blank or an exception was handled.
        /// </summary>
        public long GetAutoDISClientDetails(int vNFirmNumber, string vAccountType, DateTime vAccountFromDate, DateTime vAccountToDate, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;

            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetautodisdetails");

                // Declared as an output parameter so the procedure can report the start book
                // number; it is read back only after ExecuteReader has run.
                currentDatabase.AddOutParameter(vDbCommand, "onstartbookno", DbType.Int64, 5000);
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vNFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "icclientpoa", DbType.String, vAccountType);
                // Both range dates are sent as day/month/four-digit-year strings under the
                // invariant culture, so the thread culture cannot change the text the procedure
                // parses.
                currentDatabase.AddInParameter(vDbCommand, "icfromdate", DbType.String, vAccountFromDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(vDbCommand, "ictodate", DbType.String, vAccountToDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                // The three cursors are registered on the command, and their result sets reach
                // vBorrowReader through the ExecuteReader call below.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_boaccounts");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_dispatchmode");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_lot");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
                // The output value comes back as text; a non-numeric value makes Convert.ToInt64
                // throw, which the catch block hands to SendException.
                string lValue = DALDatabase.GetValue(currentDatabase, vDbCommand, "onstartbookno");
                if (!string.IsNullOrWhiteSpace(lValue))
                    return Convert.ToInt64(lValue);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            // Reached when the output was blank, or when SendException returned instead of
            // rethrowing.
            return 0;
        }

        public string SaveAutoDISClientDetails(AutoDISBookIssueParam vAutoDISBookIssueParam, BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;
            // Stays null if an exception occurs before GetResult runs.
            string lvReturnMessage = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spsaveautodisdetails");

                // The result parameter is set up before the inputs, and GetResult reads it back
                // after execution to give the procedure's message.
                DALDatabase.SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vAutoDISBookIssueParam.NFIRMNUMBER);
                // As in the fetch method, these dates are formatted with the invariant culture,
                // so the current thread culture does not affect the format.
                currentDatabase.AddInParameter(vDbCommand, "idissuedate", DbType.String, vAutoDISBookIssueParam.DDATEOFISSUE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(vDbCommand, "icwithoutinwardbook", DbType.String, vAutoDISBookIssueParam.CWITHOUTINWARDBOOK);
                // The dispatch date uses the same invariant dd/MM/yyyy text as the issue date.
                currentDatabase.AddInParameter(vDbCommand, "iddispatchdate", DbType.String, vAutoDISBookIssueParam.DDATEOFDISPATCH.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(vDbCommand, "indispatccode", DbType.Int32, vAutoDISBookIssueParam.NDISPATCHCODE);
                currentDatabase.AddInParameter(vDbCommand, "infiletype", DbType.Int32, vAutoDISBookIssueParam.NINSTRUCTIONTYPE);
                currentDatabase.AddInParameter(vDbCommand, "inlot", DbType.Int32, vAutoDISBookIssueParam.NLOTNO);
                currentDatabase.AddInParameter(vDbCommand, "inbooknumber", DbType.Int32, vAutoDISBookIssueParam.NBOOKNO);
                currentDatabase.AddInParameter(vDbCommand, "icslipno", DbType.String, vAutoDISBookIssueParam.CSLIPNO);
                currentDatabase.AddInParameter(vDbCommand, "icfilename", DbType.String, vAutoDISBookIssueParam.CFILENAME);
                // A single cursor is registered, and its rows are handed to vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_autodis");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);

                lvReturnMessage = DALDatabase.GetResult(currentDatabase, vDbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return lvReturnMessage;
        }
    }
}
