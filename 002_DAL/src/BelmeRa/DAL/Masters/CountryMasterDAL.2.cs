/*
 * Fetches a help list for a firm through the generic help procedure and streams it into a
 * BorrowReader. The database is re-resolved from the UserSC passed to the call, not only from the
 * user given to the constructor.
 */
using System;
using DAL;
using BelmeRa.Model.Authentication;
using System.Data.Common;
using BelmeRa.Model;
using System.Data;

namespace BelmeRa.DAL.Masters
{
    public class CountryMasterDAL : DALBase
    {
        public CountryMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public void GetCountryMasater(HelpListParamSC vHelpListParamSC, UserSC vUserSC, BorrowReader vBorrowReader)
        {
            string sqlQuery = string.Empty;
            DbCommand Command = null;
            try
            {
               // This reassigns currentDatabase on this instance before the command is built, so
               // the procedure runs against the database chosen for vUserSC.
               currentDatabase = global::DAL.DALDatabase.GetDatabase(vUserSC, true);
                Command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_help.sp_gethelp");
                currentDatabase.AddInParameter(Command, "infirmnumber", DbType.Int32, vHelpListParamSC.FirmNumber);
                // The search option's name has its underscores turned into spaces, so a member
                // named X_Y is sent as "X Y".
                currentDatabase.AddInParameter(Command, "ichelpoption", DbType.String, vHelpListParamSC.SearchOption.ToString().Replace("_"," "));
                currentDatabase.AddInParameter(Command, "ichelpstring", DbType.String, vHelpListParamSC.HelpString);
                // The SQL text parameter is always sent empty, so the help option and help string
                // alone steer the lookup.
                currentDatabase.AddInParameter(Command, "icsqlquery", DbType.String, "");
                DALDatabase.AddCursor(currentDatabase, Command, "chelplist");
                DALDatabase.ExecuteReader(currentDatabase, Command, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
        }

    }
}
