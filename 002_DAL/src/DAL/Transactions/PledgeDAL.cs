/*
 * Reads and writes pledge data for one firm. It uses the dpcdsl pledge and query procedures, plus
 * one direct count query. Each method builds a DbCommand on the inherited currentDatabase and
 * binds its inputs and named cursors. It then runs the command, and either streams the cursors
 * into the caller's BorrowReader or reads back a result string. Methods that return a status call
 * DALDatabase.SetResult before adding other parameters, and call DALDatabase.GetResult only after
 * execution. Every method passes exceptions to DALException.SendException and disposes its command
 * in finally, whether the call succeeds or fails.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace DAL.Transactions
{
    /// <summary>
    /// Pledge data access tied to the user given to the constructor; every method works on the
    /// database that DALBase holds as currentDatabase.
    /// </summary>
    public sealed class PledgeDAL : DALBase
    {
        public PledgeDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Loads a pledge entry and its lookups in one round trip. Six named cursors are bound:
        /// main, details, ISIN, holding, type and subtype. Their result sets are streamed into
        /// vBorrowReader, and nothing is returned.
        /// </summary>
        public void GetPledgeDetails(Model.Transactions.PledgeParam vPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spgetpledgedetails");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vPledgeParam.FirmNumber);
                currentDatabase.AddInParameter(dbCommand, "Inserialno", DbType.Int64, vPledgeParam.SerialNo);
                currentDatabase.AddInParameter(dbCommand, "Icclientboid", DbType.String, vPledgeParam.ClientBoid);
                currentDatabase.AddInParameter(dbCommand, "IBGETONLYPAGER", DbType.String, vPledgeParam.PagerOption);
                currentDatabase.AddInParameter(dbCommand, "inpledgesequenceno", DbType.Int64, vPledgeParam.SequenceNo);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vPledgeParam.WindowType);
                currentDatabase.AddInParameter(dbCommand, "iconformload", DbType.String, vPledgeParam.CONFORMLOAD);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledge_main");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledge_details");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledge_isin");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_holding");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_pledge_subtype");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Streams one client's holdings as of vHoldingDate into vBorrowReader and returns the
        /// result string of sp_getpledgewpf. It returns null, not an empty string, if the result
        /// was never read.
        /// </summary>
        public string GetHoldingDetails(int vNFirmnumber, string vClientBoid, string vCurrentyear, DateTime vHoldingDate, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cResult = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getpledgewpf");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddOutParameter(dbCommand, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "occlientname", DbType.String, 5000);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vNFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vClientBoid);
                // The holding date is sent as dd/MM/yyyy text rather than as a date type, so day
                // and month always carry two digits.
                currentDatabase.AddInParameter(dbCommand, "ldholdingdate", DbType.String, vHoldingDate.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icurrentyear", DbType.String, vCurrentyear);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_holding");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                cResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return cResult;
        }
        /// <summary>
        /// Reports whether a pledge reference number already exists for the firm. It returns true
        /// when tblpledgedtl has at least one row with that firm number and serial number, and
        /// false when the count is zero. blnerr starts false and stays false if the count was never
        /// read.
        /// </summary>
        public bool CheckPRFNo(int vPRFNo, int vFirmNumber)
        {
            DbCommand DbCommand = null;
            Boolean blnerr = false;
            string cSQL = string.Empty;
            try
            {
                // Both ints are formatted into the SQL text; for example, firm 12 and reference
                // 3456 give a filter of nfirmnumber=12 and nserialno = 3456.
                cSQL = string.Format(("select count(*) from tblpledgedtl where tblpledgedtl.nfirmnumber={0} and tblpledgedtl.nserialno = {1}"), vFirmNumber, vPRFNo);
                DbCommand = currentDatabase.GetSqlStringCommand(cSQL);
                object vResult = currentDatabase.ExecuteScalar(DbCommand);

                // Convert.ToInt32 turns the scalar count into an int; one matching row or several
                // duplicates both count as existing.
                if (Convert.ToInt32(vResult) > 0)
                    blnerr = true;
                else blnerr = false;
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (DbCommand != null) DbCommand.Dispose();
            }
            return blnerr;
        }

        /// <summary>
        /// Saves a pledge action and returns the procedure's result string. vUact is passed
        /// straight through as icuact, and vParam.WindowType chooses which procedure runs.
        /// </summary>
        public string SavePledgeDetails(Model.Transactions.PledgeParam vParam, string vUact)
        {
            DbCommand dbCommand = null;
            string cResult = string.Empty;
            try
            {
                string cStoredprocedures = string.Empty;
                // The match is exact and case-sensitive. The accept/reject window uses
                // sppledgeaccept and the external pledgor accept/reject window uses
                // spextpledgeaccept. Any other value, null included, falls through to sppledge.
                if (vParam.WindowType == "TransactionsPledgeAcceptReject") 
                    cStoredprocedures = "dpcdsl.pk_pledge.sppledgeaccept";
                else if (vParam.WindowType == "TransactionsExternalPledgorAcceptReject")
                { cStoredprocedures = "dpcdsl.pk_pledge.spextpledgeaccept"; }
                else cStoredprocedures = "dpcdsl.pk_pledge.sppledge";
                dbCommand = currentDatabase.GetStoredProcCommand(cStoredprocedures);
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vParam.IFileName);
                // The file directory is always sent as an empty string, while the file name comes
                // from vParam.
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, "");

                // The external pledgor procedure gets no serial number or entry mode. Every other
                // procedure receives both, with entry mode fixed at 0.
                if (vParam.WindowType != "TransactionsExternalPledgorAcceptReject")
                {
                    currentDatabase.AddInParameter(dbCommand, "inserialno", DbType.Int64, vParam.SerialNo);
                    currentDatabase.AddInParameter(dbCommand, "inentrymode", DbType.Int32, 0);
                }

                currentDatabase.ExecuteNonQuery(dbCommand);
                cResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();

            }
            return cResult;
        }


        /// <summary>
        /// Looks up a beneficial owner's name by firm and client BO id. It returns the procedure's
        /// result string, or an empty string if the result was never read.
        /// </summary>
        public string GetBOName(int vNFirmnumber, string vClientBoid)
        {
            DbCommand dbCommand = null;
            string cResult = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.getboname");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vNFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vClientBoid);
                // The caller marker is always the literal .NET.
                currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");

                currentDatabase.ExecuteNonQuery(dbCommand);
                cResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return cResult;
        }

    }

}
