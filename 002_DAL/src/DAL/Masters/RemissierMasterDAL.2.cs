/*
 * Reads and saves remissier master records through stored procedures. GetRemissiers sends a firm
 * and a remissier code and streams two cursors into a BorrowReader. SaveRemissiers sends an action
 * code with the code, name, three address lines and branch code from a RemissierMasterSC, and
 * returns the procedure's result message.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
  public sealed  class RemissierMasterDAL : DALBase
    {
        public RemissierMasterDAL(UserSC vCurrUserObj)  
            : base(vCurrUserObj)
        { }
  
        /// <summary>
        /// The firm number and vIcremissiercode are sent. Two result sets are returned in cursor
        /// order.
        /// </summary>
        public void GetRemissiers(int vFirmnumber ,string vIcremissiercode,BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_remissiermaster");
                // The firm number is widened to Int64 for the read, while the save binds it as
                // Int32.
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(DALCommand, "Icremissiercode", System.Data.DbType.String, vIcremissiercode);
                // Cursor names go to AddCursor exactly as written. The first one added is the
                // first result set vBorrowReader receives, and the branch details cursor is the
                // second.
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_holidaydetails");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "cur_out_branchdetails");
                DALDatabase.ExecuteReader(currentDatabase, DALCommand,vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
        }

        /// <summary>
        /// Unlike the other save methods, the action code is the first argument and the data object
        /// the second, so positional callers must keep this order.
        /// </summary>
        public string SaveRemissiers(string vIUACT,RemissierMasterSC vRemissierMasterSC)
        {
            string lMessage = string.Empty;
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_remissieremaster");
                DALDatabase.SetResult(currentDatabase, DALCommand);
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", System.Data.DbType.Int32, vRemissierMasterSC.NFIRMNUMBER);
                // The action code is bound as AnsiString, while the remissier's text fields use
                // String.
                currentDatabase.AddInParameter(DALCommand, "Icuact", System.Data.DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(DALCommand, "Icremissiercode", System.Data.DbType.String, vRemissierMasterSC.Icremissiercode);
                currentDatabase.AddInParameter(DALCommand, "Icremissiername", System.Data.DbType.String, vRemissierMasterSC.Icremissiername);
                currentDatabase.AddInParameter(DALCommand, "Icremissieraddress1", System.Data.DbType.String, vRemissierMasterSC.Icremissieraddress1);
                currentDatabase.AddInParameter(DALCommand, "Icremissieraddress2", System.Data.DbType.String, vRemissierMasterSC.Icremissieraddress2);
                currentDatabase.AddInParameter(DALCommand, "Icremissieraddress3", System.Data.DbType.String, vRemissierMasterSC.Icremissieraddress3);
                currentDatabase.AddInParameter(DALCommand, "Icbranchcode", System.Data.DbType.String, vRemissierMasterSC.Icbranchcode);
                currentDatabase.ExecuteNonQuery(DALCommand);

                // Read only after ExecuteNonQuery; on an exception lMessage stays empty.
                lMessage = DALDatabase.GetResult(currentDatabase, DALCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();

            }
            return lMessage;
        }


    }

}
