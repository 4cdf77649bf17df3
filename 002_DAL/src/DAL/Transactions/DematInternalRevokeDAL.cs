/*
 * Loads and revokes internally rejected requests of five kinds (demat, pledge, remat, destat and
 * restat) through procedures in the pk_internalrejection package. There is one Get and one Save
 * method per kind. Each Get method binds the firm number, registers one output cursor and streams
 * the rows to the caller's BorrowReader, so it returns nothing. Each Save method first asks
 * TelraVio.ValidateConnection whether the logged-in user holds that kind's role, then runs the
 * revoke procedure and returns the text that DALDatabase.GetResult reads back. All methods share
 * the inherited currentDatabase and CurrUserObj, and each disposes its own command.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.Transactions;

namespace DAL.Transactions
{
    /// <summary>
    /// Each kind uses a matching set of names: sp_get&lt;kind&gt;revoke with cursor
    /// cur_out_&lt;kind&gt;revoke, then sp_&lt;kind&gt;revoke guarded by role
    /// IREOTHERS&lt;KIND&gt;. When adding or changing a kind, keep all of these in step, because
    /// nothing else ties them together.
    /// </summary>
    public sealed class DematInternalRevokeDAL : DALBase
    {
        #region Constructor
        /// <summary>
        /// The user object is handed to DALBase, which exposes it as CurrUserObj. The Save methods
        /// read its LoginName for the role check.
        /// </summary>
        public DematInternalRevokeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor

        /// <summary>
        /// Rows reach the caller only through vBorrowReader, which DALDatabase.ExecuteReader
        /// receives together with the command. The method itself returns nothing.
        /// </summary>
        public void GetDematInternalRevokeData(Int32 vFirmnumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getdematrevoke");
                // The firm number is the only value bound here. The cursor added next is the
                // procedure's output.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                // The name given here identifies the procedure's output cursor, so it has to stay
                // in step with sp_getdematrevoke.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_dematrevoke");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                // Failures are not handled locally. They are passed to DALException.SendException.
                DALException.SendException(error);
            }
            finally
            {
                // The command is disposed on success and on failure. The null check covers a
                // failure inside GetStoredProcCommand, before any command exists.
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// vICUACT and vFileName are passed straight through to the procedure. The returned text is
        /// whatever the procedure reports, and it stays null if an exception is raised before
        /// GetResult is reached.
        /// </summary>
        public string SaveDematInternalRevoke(Int32 vFirmnumber, String vICUACT, String vFileName)
        {
            DbCommand dbCommand = null;
            String result = null;
            try
            {
                // The role checker is given the same currentDatabase as the command built below,
                // so the check and the revoke go to the same database.
                var validationCondition = new TelraVio.ValidateConnection()
                {
                    OraConnection = currentDatabase
                };
                // The role code is specific to demat revokes. checkRoles answers with the literal
                // OK when the user may proceed; any other string is handed on as the message.
                String isvalidate = validationCondition.checkRoles("IREOTHERSDEMAT", CurrUserObj.LoginName);
                // The comparison is exact and case-sensitive, so only the string OK counts as
                // permission.
                if (isvalidate != "OK")
                    DALException.SendMessage(isvalidate);
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_dematrevoke");
                // The result slot is registered before any input parameter. It is read back by
                // GetResult only after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                // The file directory is always sent as an empty string; only the file name comes
                // from the caller.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
               
                // ExecuteNonQuery is enough because the outcome comes back through the result
                // parameter, not as rows.
                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return result;
        }

        /// <summary>
        /// This has the same shape as the demat getter but reads pledge requests through
        /// sp_getpledgerevoke and cursor cur_out_pledgerevoke.
        /// </summary>
        public void GetPledgeInternalRevokeData(Int32 vFirmnumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getpledgerevoke");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_pledgerevoke");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// This differs from the demat save only in the role code IREOTHERSPLEDGE and the procedure
        /// sp_pledgerevoke. Parameters, the empty directory and result handling are the same.
        /// </summary>
        public string SavePledgeInternalRevoke(Int32 vFirmnumber, String vICUACT, String vFileName)
        {
            DbCommand dbCommand = null;
            String result = null;
            try
            {
                var validationCondition = new TelraVio.ValidateConnection()
                {
                    OraConnection = currentDatabase
                };
                // Pledge revokes need their own role, so a user allowed to revoke demat requests
                // is not by that alone allowed to revoke pledges.
                String isvalidate = validationCondition.checkRoles("IREOTHERSPLEDGE", CurrUserObj.LoginName);
                if (isvalidate != "OK")
                    DALException.SendMessage(isvalidate);
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_pledgerevoke");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");

                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Remat counterpart of the demat getter, using sp_getrematrevoke and cursor
        /// cur_out_rematrevoke.
        /// </summary>
        public void GetRematInternalRevokeData(Int32 vFirmnumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getrematrevoke");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_rematrevoke");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Remat save, guarded by role IREOTHERSREMAT and carried out by sp_rematrevoke with the
        /// same four inputs as the other revoke saves.
        /// </summary>
        public string SaveRematInternalRevoke(Int32 vFirmnumber, String vICUACT, String vFileName)
        {
            DbCommand dbCommand = null;
            String result = null;
            try
            {
                var validationCondition = new TelraVio.ValidateConnection()
                {
                    OraConnection = currentDatabase
                };
                string isvalidate = validationCondition.checkRoles("IREOTHERSREMAT", CurrUserObj.LoginName);
                if (isvalidate != "OK")
                    DALException.SendMessage(isvalidate);
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_rematrevoke");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");

                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Destat counterpart of the demat getter, using sp_getdestatrevoke and cursor
        /// cur_out_destatrevoke.
        /// </summary>
        public void GetDestatInternalRevokeData(Int32 vFirmnumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getdestatrevoke");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_destatrevoke");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Destat save, guarded by role IREOTHERSDESTAT and carried out by sp_destatrevoke.
        /// </summary>
        public string SaveDestatInternalRevoke(Int32 vFirmnumber, String vICUACT, String vFileName)
        {
            DbCommand dbCommand = null;
            String result = null;
            try
            {
                var validationCondition = new TelraVio.ValidateConnection()
                {
                    OraConnection = currentDatabase
                };
                string isvalidate = validationCondition.checkRoles("IREOTHERSDESTAT", CurrUserObj.LoginName);
                if (isvalidate != "OK")
                    DALException.SendMessage(isvalidate);
                
                // The command is built only after the role check, so no database work for the
                // revoke starts before the permission answer is known.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_destatrevoke");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");

                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Restat counterpart of the demat getter, using sp_getrestatrevoke and cursor
        /// cur_out_restatrevoke.
        /// </summary>
        public void GetRestatInternalRevokeData(Int32 vFirmnumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getrestatrevoke");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_restatrevoke");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Restat save, guarded by role IREOTHERSRESTAT and carried out by sp_restatrevoke with the
        /// same inputs and result handling as the other four.
        /// </summary>
        public string SaveRestatInternalRevoke(Int32 vFirmnumber, String vICUACT, String vFileName)
        {
            DbCommand dbCommand = null;
            String result = null;
            try
            {
                var validationCondition = new TelraVio.ValidateConnection()
                {
                    OraConnection = currentDatabase
                };
                String isvalidate = validationCondition.checkRoles("IREOTHERSRESTAT", CurrUserObj.LoginName);
                if (isvalidate != "OK")
                    DALException.SendMessage(isvalidate);
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_restatrevoke");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");

                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return result;
        }
    }
}
