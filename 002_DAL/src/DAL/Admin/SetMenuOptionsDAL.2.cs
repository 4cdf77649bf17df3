/*
 * Saves menu settings and reads the quick-launch menu through stored procedures on the inherited
 * currentDatabase. SaveMenuSettings chooses a procedure from the window type. It then sends the
 * firm number, action code, operator name, import file name, an empty directory and a fixed
 * software tag, and returns the outcome string from DALDatabase.GetResult. GetQuickLaunch binds
 * the firm number and the upper-cased user name, and streams one cursor into the caller's
 * BorrowReader. Exceptions go to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class SetMenuOptionsDAL : DALBase
    {
        #region Constructors
        public SetMenuOptionsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods
        public string SaveMenuSettings(MenuSC mMenuSC, int vNFIRMNUMBER, string vICIMPORTFILENAME, string vIUACT, BelmeRa.Model.WindowType vWindowType)
        {
            string vResult = string.Empty;
            string vImportProcName = string.Empty;
            // The QuickPref window saves the quick menu. Every other window type saves the full menu
            // through a different procedure that takes the same parameters.
            if(vWindowType == BelmeRa.Model.WindowType.QuickPref)
                vImportProcName = "dpcdsl.sp_setQuickMenu";
            else
                vImportProcName = "dpcdsl.sp_menusave";

            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand(vImportProcName))
            {
                try
                {

                    // Paired with GetResult after execution; this holds for both procedures, since
                    // they take the same parameters.
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                    currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vIUACT);
                    // Only COPERATORNAME is read from mMenuSC. A null mMenuSC throws here, inside
                    // the try, and ends in the catch.
                    currentDatabase.AddInParameter(dbCommand, "icoperator", DbType.String, mMenuSC.COPERATORNAME);
                    currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vICIMPORTFILENAME);
                    currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
                    // The software tag is the constant ".NET" on every call from this class.
                    currentDatabase.AddInParameter(dbCommand, "icsoftware", DbType.String, ".NET");
                    currentDatabase.ExecuteNonQuery(dbCommand);
                    vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
                // Empty string if an exception was caught and SendException returned.
                return vResult;

            }
        }

        public void GetQuickLaunch(string vUser,int vFirmNumber, BorrowReader vBorrowReader)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getquickmenu"))
            {
                try
                {
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                    // The user name is upper-cased with the current culture's rules before it is
                    // sent, so "abc" and "Abc" both arrive as "ABC". A null vUser throws here
                    // inside the try and is passed to SendException.
                    currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, vUser.ToUpper());
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                    DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
            }
        }
        #endregion
    }
}
