/*
 * Saves and reads general ledger accounts for one firm, using stored procedures on the
 * currentDatabase inherited from DALBase. The save path follows a fixed order: create the command,
 * register the result parameter with DALDatabase.SetResult, add the inputs, execute, then read the
 * text back with DALDatabase.GetResult and return it. The read path writes nothing back itself.
 * Instead it asks for two output cursors and hands execution to DALDatabase.ExecuteReader, which
 * feeds the rows to the caller's BorrowReader. Both methods dispose their command in a finally
 * block, so it is released whether or not the call succeeds.
 */
using System;
using System.Data.Common;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Masters
{
    public sealed class GeneralAccountsDAL : DALBase
    {
        #region Constructor
        public GeneralAccountsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor

        #region Public Methods
        #region Save
        #region General Accounts
        /// <summary>
        /// vIUACT is passed to the procedure unchanged as the action code. The return value is the
        /// procedure's result text. If an exception is caught and DALException.SendException
        /// returns without throwing, the method returns the initial empty string instead.
        /// </summary>
        public string SaveGeneralAccounts(GeneralAccountsSC vGeneralAccountsSC, string vIUACT)
        {
            DbCommand dbCommand = null;

            string result = string.Empty;

            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_generalacct");

                // Registers the result parameter before any inputs are added. GetResult reads this
                // parameter after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, dbCommand);

                // The firm number is sent as Int16 here, while GetGeneralAccounts below sends it
                // as Int64.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vGeneralAccountsSC.NFIRMNUMBER);

                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.AnsiString, vIUACT);

                // The branch input is always this fixed literal, whatever account is passed in.
                currentDatabase.AddInParameter(dbCommand, "icbranch", DbType.AnsiString, "H.O.");

                currentDatabase.AddInParameter(dbCommand, "icaccountcode", DbType.String, vGeneralAccountsSC.CACCOUNTCODE);

                currentDatabase.AddInParameter(dbCommand, "icaccountname", DbType.String, vGeneralAccountsSC.CACCOUNTNAME);

                currentDatabase.AddInParameter(dbCommand, "icgroupcode", DbType.String, vGeneralAccountsSC.CGROUPCODE);

                currentDatabase.AddInParameter(dbCommand, "icgstnumber", DbType.String, vGeneralAccountsSC.CGSTNUMBER);

                currentDatabase.AddInParameter(dbCommand, "icphonenumber", DbType.String, vGeneralAccountsSC.CPHONENUMBER);

                currentDatabase.AddInParameter(dbCommand, "icpannumber", DbType.String, vGeneralAccountsSC.CPANNUMBER);

                currentDatabase.AddInParameter(dbCommand, "icsubgroupcode", DbType.String, vGeneralAccountsSC.CSUBGROUPCODE);

                currentDatabase.AddInParameter(dbCommand, "icldaccountcode", DbType.String, vGeneralAccountsSC.CLDACCOUNTCODE);

                currentDatabase.ExecuteNonQuery(dbCommand);

                // This runs only if ExecuteNonQuery did not throw, so result holds a value only
                // after a completed call.
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return result;
        }
        #endregion GeneralAccounts

        #endregion Save

        #region Get
        #region General Accounts
        /// <summary>
        /// This method has no catch block. Unlike the save method, exceptions from the helpers
        /// reach the caller directly instead of going through DALException.
        /// </summary>
        public void GetGeneralAccounts(int vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_getgeneralaccounts");

                //Input parameters
                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int64, vFirmnumber);
                //Output cursors

                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_accountdetails");
                // The caller's BorrowReader gets the cursors in the order they are added: account
                // details first, then group details.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_groupdetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion General Accounts
        #endregion Get
        #endregion Public Method
    }
}
