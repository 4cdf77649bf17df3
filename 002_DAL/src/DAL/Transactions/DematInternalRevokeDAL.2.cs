/*
 * Reads and submits internal revocations for five kinds of record (demat, pledge, remat, destat
 * and restat) through one family of stored procedures. Each kind has a Get method and a Save
 * method, and all five pairs have the same shape. Each Get method binds the firm number, registers
 * one named output cursor and passes the results to the caller's BorrowReader. Each Save method
 * first asks for the role belonging to its kind, then builds its command, binds the firm number,
 * the caller's value and the file name, runs it and returns the text result the procedure leaves.
 * Every method disposes its command in a finally block.
 */
using System;
using System.Data.Common;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using TelraVio;

using Oracle.ManagedDataAccess.Client; //oracle

namespace DAL.Transactions
{
    /// <summary>
    /// Keeps no state of its own beyond what DALBase supplies, such as currentDatabase and
    /// CurrUserObj. Every method creates a fresh command per call, so no command outlives the call
    /// that made it.
    /// </summary>
    public sealed class DematInternalRevokeDAL : DALBase
    {
        /// <summary>
        /// The user object goes to the base class, and the Save methods later read its LoginName
        /// for their role checks.
        /// </summary>
        public DematInternalRevokeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        //This method calls the stored procedure to get dematrevoke
        public void GetDematInternalRevokeData(int vFirmnumber,
            BorrowReader vBorrowReader)
        {
            // Declared outside the try so that the finally block can reach it. It stays null if
            // GetStoredProcCommand throws, which is why the finally block checks for null before
            // disposing.
            DbCommand objCmd = null;

            try
            {
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getdematrevoke");
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                // The output cursor is registered after the firm number and before execution, so
                // the command carries every parameter when ExecuteReader runs. The rows reach the
                // caller only through vBorrowReader, because the method returns nothing.
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_dematrevoke");
                DALDatabase.ExecuteReader(currentDatabase, objCmd, vBorrowReader);
            }
            catch (Exception e)
            {
                // Any failure while building or running the command is handed to
                // DALException.SendException. The method has no return value, so this is the only
                // path by which an error leaves it.
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }
        }

        /// <summary>
        /// Returns the procedure's text result. The value is null if control leaves the try block
        /// before GetResult runs.
        /// </summary>
        public string SaveDematInternalRevoke(int vFirmnumber,
            string vICUACT, string vFileName)
        {
            DbCommand objCmd = null;
            string strReturn = null;

            try
            {

                // The role check uses the same database object as the command that follows. It
                // runs before any command is built, so its answer is known before the revoke
                // procedure is prepared.
                ValidateConnection VC = new ValidateConnection();
                VC.OraConnection = currentDatabase;
                //check roles
                string retMsgRoles = VC.checkRoles("CDSLINTDEMATREVOKE", CurrUserObj.LoginName, 0);

                // Only the exact, case-sensitive string "OK" counts as a pass. Any other reply is
                // passed to DALException.SendMessage as the message text.
                if (retMsgRoles != "OK")
                    DALException.SendMessage(retMsgRoles);

                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_dematrevoke");
                // SetResult comes before the input parameters and GetResult comes only after
                // ExecuteNonQuery. The result slot is therefore on the command when it runs, and
                // it is read once the procedure has run.
                DALDatabase.SetResult(currentDatabase, objCmd);
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(objCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);
                // The directory never comes from the caller; the same constant empty string is
                // bound for every kind of revoke in this class.
                currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, "");
                currentDatabase.ExecuteNonQuery(objCmd);
                // Reads back the text the procedure left in the slot that SetResult prepared. This
                // text is the method's only output.
                strReturn = DALDatabase.GetResult(currentDatabase, objCmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }

            return strReturn;
        }

        /// <summary>
        /// Follows the same steps as the demat read and differs only in the procedure name and the
        /// cursor name. The five read methods stay consistent only if they are edited together.
        /// </summary>
        public void GetPledgeInternalRevokeData(int vFirmnumber,
                BorrowReader vBorrowReader)
        {
            DbCommand objCmd = null;

            try
            {
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getpledgerevoke");
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_pledgerevoke");
                DALDatabase.ExecuteReader(currentDatabase, objCmd, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }
        }

        /// <summary>
        /// This is the pledge counterpart of SaveDematInternalRevoke. Only the role name and the
        /// procedure differ; the parameter list, the order of steps and the null result on an early
        /// exit are the same.
        /// </summary>
        public string SavePledgeInternalRevoke(int vFirmnumber,
            string vICUACT, string vFileName)
        {
            DbCommand objCmd = null;
            string strReturn = null;

            try
            {

                ValidateConnection VC = new ValidateConnection();
                VC.OraConnection = currentDatabase;
                //check roles
                string retMsgRoles = VC.checkRoles("CDSLINTPLEDGEREVOKE", CurrUserObj.LoginName, 0);

                if (retMsgRoles != "OK")
                    DALException.SendMessage(retMsgRoles);

                // The pledge revoke procedure is prepared only after the pledge role reply has
                // been examined.
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_pledgerevoke");
                DALDatabase.SetResult(currentDatabase, objCmd);
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(objCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, "");
                currentDatabase.ExecuteNonQuery(objCmd);
                strReturn = DALDatabase.GetResult(currentDatabase, objCmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }

            return strReturn;
        }

        //-- Remat
        //This method calls the stored procedure to get remat revoke
        public void GetRematInternalRevokeData(int vFirmnumber,
                BorrowReader vBorrowReader)
        {
            DbCommand objCmd = null;

            try
            {
                // The cursor name and the procedure name change together for each kind of record,
                // so a new kind needs both names kept in step.
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getrematrevoke");
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_rematrevoke");
                DALDatabase.ExecuteReader(currentDatabase, objCmd, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }
        }

        /// <summary>
        /// Checks the remat revoke role before preparing the remat procedure. vICUACT and vFileName
        /// are passed to the procedure unchanged, with no trimming or null checks in this method.
        /// </summary>
        public string SaveRematInternalRevoke(int vFirmnumber,
            string vICUACT, string vFileName)
        {
            DbCommand objCmd = null;
            string strReturn = null;

            try
            {

                ValidateConnection VC = new ValidateConnection();
                VC.OraConnection = currentDatabase;
                //check roles
                string retMsgRoles = VC.checkRoles("CDSLINTREMATREVOKE", CurrUserObj.LoginName, 0);

                if (retMsgRoles != "OK")
                    DALException.SendMessage(retMsgRoles);

                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_rematrevoke");
                DALDatabase.SetResult(currentDatabase, objCmd);
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(objCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, "");
                currentDatabase.ExecuteNonQuery(objCmd);
                strReturn = DALDatabase.GetResult(currentDatabase, objCmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }

            return strReturn;
        }

        //-- Destat
        //This method calls the stored procedure to get destat revoke
        public void GetDestatInternalRevokeData(int vFirmnumber,
                BorrowReader vBorrowReader)
        {
            DbCommand objCmd = null;

            try
            {
                // The firm number is bound as Int32, which matches its int parameter, as in every
                // read in this class.
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getdestatrevoke");
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_destatrevoke");
                DALDatabase.ExecuteReader(currentDatabase, objCmd, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }
        }

        /// <summary>
        /// Follows the same order as the other Save methods: role check, command, result slot, four
        /// inputs, execution and then the read of the result.
        /// </summary>
        public string SaveDestatInternalRevoke(int vFirmnumber,
            string vICUACT, string vFileName)
        {
            DbCommand objCmd = null;
            string strReturn = null;

            try
            {

                ValidateConnection VC = new ValidateConnection();
                VC.OraConnection = currentDatabase;
                //check roles
                string retMsgRoles = VC.checkRoles("CDSLINTDESTATREVOKE", CurrUserObj.LoginName, 0);

                if (retMsgRoles != "OK")
                    DALException.SendMessage(retMsgRoles);

                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_destatrevoke");
                DALDatabase.SetResult(currentDatabase, objCmd);
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(objCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, "");
                currentDatabase.ExecuteNonQuery(objCmd);
                strReturn = DALDatabase.GetResult(currentDatabase, objCmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }

            return strReturn;
        }

        //-- Restat
        //This method calls the stored procedure to get restat revoke
        public void GetRestatInternalRevokeData(int vFirmnumber,
                BorrowReader vBorrowReader)
        {
            DbCommand objCmd = null;

            try
            {
                // The restat read differs from the other four only in its procedure and cursor
                // names.
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getrestatrevoke");
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_restatrevoke");
                DALDatabase.ExecuteReader(currentDatabase, objCmd, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }
        }

        /// <summary>
        /// This is the restat save, with its own role name and procedure and the same four inputs
        /// as the other saves.
        /// </summary>
        public string SaveRestatInternalRevoke(int vFirmnumber,
            string vICUACT, string vFileName)
        {
            DbCommand objCmd = null;
            string strReturn = null;

            try
            {

                ValidateConnection VC = new ValidateConnection();
                VC.OraConnection = currentDatabase;
                //check roles
                string retMsgRoles = VC.checkRoles("CDSLINTRESTATREVOKE", CurrUserObj.LoginName, 0);

                if (retMsgRoles != "OK")
                    DALException.SendMessage(retMsgRoles);

                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_restatrevoke");
                DALDatabase.SetResult(currentDatabase, objCmd);
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(objCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(objCmd, "icfiledirectory", DbType.String, "");
                currentDatabase.ExecuteNonQuery(objCmd);
                strReturn = DALDatabase.GetResult(currentDatabase, objCmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                // Disposal is guarded because objCmd is still null when the role check or
                // GetStoredProcCommand throws before the assignment.
                if (objCmd != null)
                    objCmd.Dispose();
            }

            // A null return means GetResult was never reached.
            return strReturn;
        }
    }

}
