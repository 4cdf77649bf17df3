/*
 * Saves and reads account subgroups through two procedures in the Pk_executequerymasters package.
 * SaveAccountSubGroup sends the action code, subgroup code and name, and returns the procedure's
 * result text. GetAccountSubGroup streams the subgroup list into the caller's BorrowReader.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class AccountSubGroupDAL : DALBase
    {
        public AccountSubGroupDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public string SaveAccountSubGroup(SubGroupSC vSubGroupSC, string vIUACT)
        {
            DbCommand vDbCmd = null;
            string vResult = string.Empty;
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_saveaccountsubgroup");
                DALDatabase.SetResult(currentDatabase, vDbCmd);
                // The action code is bound as AnsiString, while the code and name use
                // DbType.String.
                currentDatabase.AddInParameter(vDbCmd, "icuact", DbType.AnsiString, vIUACT);

                currentDatabase.AddInParameter(vDbCmd, "icaccountcode", DbType.String, vSubGroupSC.CSUBGROUPCODE);
                currentDatabase.AddInParameter(vDbCmd, "icaccountname", DbType.String, vSubGroupSC.CSUBGROUPNAME);
                // A cursor is bound for the save as well, but ExecuteNonQuery reads no rows from
                // it; only the result text is returned.
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "Cur_out_SubGroupdetails");
                currentDatabase.ExecuteNonQuery(vDbCmd);
                vResult = DALDatabase.GetResult(currentDatabase, vDbCmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (vDbCmd != null)
                    vDbCmd.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// Has no catch block, so unlike the save, any exception goes straight to the caller, with
        /// the command still disposed in finally.
        /// </summary>
        public void GetAccountSubGroup(BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_getaccountsubgroup");
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "Cur_out_SubGroupdetails");

                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader);
            }
            finally
            {
                if (vDbCmd != null)
                    vDbCmd.Dispose();
            }
        }
    }
}
