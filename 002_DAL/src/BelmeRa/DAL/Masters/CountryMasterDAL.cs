/*
 * Fetches a help list through the shared help procedure, the same call ClosingRatesDAL.GetHelpList
 * makes statically. Here it is an instance method that first replaces the object's own
 * currentDatabase. Rows come back through one cursor to the caller's BorrowReader, and exceptions
 * go to DALException.SendException.
 */
using System;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.Masters;
using Model.Authentication;
namespace BelmeRa.DAL.Masters
{
    public class CountryMasterDAL : global::DAL.DALBase
    {
        #region "constructor"
        public CountryMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion
        #region "methods"
        public void GetCountryMasater(HelpListParamSC vHelpListParamSC, UserSC vUserSC, global::DAL.DALBase.BorrowReader vBorrowReader)
        {
            DbCommand helpDbCmd = null;
            try
            {
                // Replaces the inherited currentDatabase with one opened for vUserSC. Any later
                // call on this same object also runs against that database.
                currentDatabase = global::DAL.DALDatabase.GetDatabase(vUserSC, true);
                helpDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_help.sp_gethelp");
                currentDatabase.AddInParameter(helpDbCmd, "infirmnumber", DbType.Int32, vHelpListParamSC.FirmNumber);
                // Underscores in the option name become spaces before it is sent.
                currentDatabase.AddInParameter(helpDbCmd, "ichelpoption", DbType.String, vHelpListParamSC.SearchOption.ToString().Replace("_", " "));
                currentDatabase.AddInParameter(helpDbCmd, "ichelpstring", DbType.String, vHelpListParamSC.HelpString);
                currentDatabase.AddInParameter(helpDbCmd, "icsqlquery", DbType.String, "");
                global::DAL.DALDatabase.AddCursor(currentDatabase, helpDbCmd, "chelplist");
                global::DAL.DALDatabase.ExecuteReader(currentDatabase, helpDbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
            }
            finally
            {
                if (helpDbCmd != null) helpDbCmd.Dispose();
            }
        }
        #endregion
    }
}
