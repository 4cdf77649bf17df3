/*
 * Saves and lists general ledger accounts for a firm. SaveGeneralAccounts binds the account fields
 * plus an action code to Sp_generalacct, always uses the branch "H.O.", and returns the
 * procedure's result string through SetResult/GetResult. GetGeneralAccounts returns two cursors,
 * account details and group details, into a BorrowReader. Both methods dispose their command in
 * finally.
 */
using System;

using Model.Authentication;
using System.Data.Common;
using System.Data;
using TelraVio;
using Model.Masters;

namespace DAL.Masters
{
    sealed public class GeneralAccountsDAL : DALBase
    {
        public GeneralAccountsDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { 
        }

        public String SaveGeneralAccounts(GeneralAccountsSC vGeneralAccountsSC, String vIUACT)
        {
            DbCommand lCommand = null;
            string lResult = string.Empty;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_generalacct");
                DALDatabase.SetResult(currentDatabase, lCommand);
                // The firm number is bound as Int16 here, while the read below binds it as Int64.
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int16, vGeneralAccountsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "icuact", DbType.AnsiString, vIUACT);
                // The branch is fixed; callers cannot choose a different one.
                currentDatabase.AddInParameter(lCommand, "icbranch", DbType.AnsiString, "H.O.");
                currentDatabase.AddInParameter(lCommand, "icaccountcode", DbType.String, vGeneralAccountsSC.CACCOUNTCODE);
                currentDatabase.AddInParameter(lCommand, "icaccountname", DbType.String, vGeneralAccountsSC.CACCOUNTNAME);
                currentDatabase.AddInParameter(lCommand, "icgroupcode", DbType.String, vGeneralAccountsSC.CGROUPCODE);
                currentDatabase.AddInParameter(lCommand, "icgstnumber", DbType.String, vGeneralAccountsSC.CGSTNUMBER);
                currentDatabase.AddInParameter(lCommand, "icphonenumber", DbType.String, vGeneralAccountsSC.CPHONENUMBER);
                currentDatabase.AddInParameter(lCommand, "icpannumber", DbType.String, vGeneralAccountsSC.CPANNUMBER);
                currentDatabase.AddInParameter(lCommand, "icsubgroupcode", DbType.String, vGeneralAccountsSC.CSUBGROUPCODE);
                currentDatabase.AddInParameter(lCommand, "icldaccountcode", DbType.String, vGeneralAccountsSC.CLDACCOUNTCODE);
                currentDatabase.ExecuteNonQuery(lCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
            // Returns string.Empty if execution fails and SendException returns.
            return lResult;
        }
        /// <summary>
        /// There is no catch block, so any exception reaches the caller directly, after the command
        /// has been disposed.
        /// </summary>
        public void GetGeneralAccounts(Int32 vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_getgeneralaccounts");
                currentDatabase.AddInParameter(lCommand, "Infirmnumber", DbType.Int64, vFirmnumber);
                // The result sets arrive in cursor order: accounts first, then groups.
                DALDatabase.AddCursor(currentDatabase, lCommand, "Cur_out_accountdetails");
                DALDatabase.AddCursor(currentDatabase, lCommand, "Cur_out_groupdetails");
                DALDatabase.ExecuteReader(currentDatabase, lCommand, vBorrowReader);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
        }
    }
}
