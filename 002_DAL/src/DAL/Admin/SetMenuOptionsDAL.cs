/*
 * Saves an operator's menu settings or quick-launch menu through one of two stored procedures,
 * chosen by window type. It also loads the quick-launch menu for a user into a BorrowReader
 * supplied by the caller. Both methods build a stored-procedure command on the inherited
 * currentDatabase, pass any exception to DALException.SendException and dispose the command in
 * finally.
 */
using System;
using System.Resources;
using System.Data.Common;
using System.Data;
using Model;
using Model.Admin;
using BNL;
using Model.Authentication;


namespace DAL.Admin
{
   public  sealed class SetMenuOptionsDAL : DALBase
    {
           
       public SetMenuOptionsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

       public string SaveMenuSettings(MenuSC mMenuSC, int vNFIRMNUMBER, string vICIMPORTFILENAME, string vIUACT,WindowType vWindowType)
       {
           string result = string.Empty;


           DbCommand cmd = null;
           string VDB_name = string.Empty;
           try
           {
               // Only QuickPref saves through sp_setQuickMenu; every other WindowType value saves
               // through sp_menusave, with the same parameters.
               if (vWindowType == WindowType.QuickPref)
                   VDB_name = "dpcdsl.sp_setQuickMenu";
               else
                   VDB_name = "dpcdsl.sp_menusave";

               cmd = currentDatabase.GetStoredProcCommand(VDB_name);
               // The result parameter is registered before the input parameters so that GetResult
               // can read the procedure's result after ExecuteNonQuery.
               DALDatabase.SetResult(currentDatabase, cmd);
               currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
               currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vIUACT);
               currentDatabase.AddInParameter(cmd, "icoperator", DbType.String,mMenuSC.COPERATORNAME );
               currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vICIMPORTFILENAME);
               currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String,"" );
               currentDatabase.AddInParameter(cmd, "icsoftware", DbType.String,".NET");
               currentDatabase.ExecuteNonQuery(cmd);
               // If any earlier step throws, result keeps string.Empty, and that is what is
               // returned after SendException has handled the error.
               result = DALDatabase.GetResult(currentDatabase, cmd);
           }
           catch (Exception e)
           {
               DALException.SendException(e);
           }
           finally
           {
               if (cmd != null) cmd.Dispose();
           }

           return result;
       }

       public void GetQuickLaunch(string vUser,int vFirmNumber, BorrowReader vBorrowReader)
       {
           DbCommand cmd = null;
           try
           {
               cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getquickmenu");

               currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
               // The user name is upper-cased before it is bound; a null vUser throws here and is
               // handled by the catch below.
               currentDatabase.AddInParameter(cmd, "icuser", DbType.String,vUser.ToUpper());
               DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
               // Rows from the cursor reach the caller through vBorrowReader rather than being
               // returned.
               DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);

           }
           catch (Exception e)
           {
               DALException.SendException(e);
           }
           finally
           {
               if (cmd != null) cmd.Dispose();
           }
       }
    }
}
