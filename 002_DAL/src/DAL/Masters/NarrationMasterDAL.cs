/*
 * Loads the whole narration list and saves one narration entry, each through a procedure in the
 * cash bank journal package. The read takes no filter and returns a single cursor through the
 * caller's reader. The save sends vUact with a code and description, and returns the message read
 * back from the command.
 */
using System;
using System.Data.Common;
using DAL;
using Model;
using Model.Authentication;
using Model.Masters;


namespace DAL.Masters
{
    public sealed class NarrationMasterDAL : DALBase
    {
        #region Constructor
        public NarrationMasterDAL(UserSC vCurrUserObj) : base( vCurrUserObj)
        { }
        #endregion

        #region Method

        public void GetNarrationMasterDetails(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCmd = null;

            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cashbankjournal.Sp_getnarrationmaster");
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_narration");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The null check covers the case where GetStoredProcCommand itself throws, which
                // leaves vCmd unassigned when finally runs.
                if (vCmd != null)
                    vCmd.Dispose();
            }
        }

        /// <summary>
        /// Returns the procedure's message, or the empty string it starts with if SendException
        /// returns instead of throwing.
        /// </summary>
        public string SaveNarrationMasterDetails(NarrationMasterSC vNarrationMasterSC, string vUact)
        {
            string vResult = string.Empty;
            DbCommand vCmd = null;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cashbankjournal.sp_updatenarrationmaster");
                // SetResult is called before any input parameter, and GetResult only after
                // ExecuteNonQuery, since written-back values reach the command only through
                // execution.
                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddInParameter(vCmd, "Icuact", System.Data.DbType.String, vUact);
                currentDatabase.AddInParameter(vCmd, "Icnacode", System.Data.DbType.String, vNarrationMasterSC.CNACODE);
                currentDatabase.AddInParameter(vCmd, "Icnadesc", System.Data.DbType.String, vNarrationMasterSC.CNADESC);

                currentDatabase.ExecuteNonQuery(vCmd);
                vResult = DALDatabase.GetResult(currentDatabase, vCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null)
                    vCmd.Dispose();
            }
            return vResult;
        }
        #endregion
    }
}
