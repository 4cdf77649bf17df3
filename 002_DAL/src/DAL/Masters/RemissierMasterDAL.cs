/*
 * Reads and saves sub-broker master records through Oracle stored procedures on the database
 * object inherited from DALBase. GetRemissiers runs the query procedure for one firm and remissier
 * code and passes its two ref cursors to the caller's BorrowReader. SaveRemissiers sends the
 * record fields with an action code and returns the procedure's result text. Each method creates
 * its own command and disposes it in a finally block, so calls share no command state, and any
 * exception is passed to DALException.SendException.
 */
using System;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Model.Masters;
using Model;
using Model.Authentication;
namespace DAL.Masters
{
    public sealed class RemissierMasterDAL : DALBase
    {
        public RemissierMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Nothing is returned directly: DALDatabase.ExecuteReader delivers the rows to
        /// vBorrowReader, so the caller reads them from that object after this method finishes.
        /// </summary>
        public void GetRemissiers(int vFirmnumber, string vIcremissiercode, BorrowReader vBorrowReader)
        {
            DbCommand lobjDBCommand = null;
            try
            {
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_remissiermaster");
                currentDatabase.AddInParameter(lobjDBCommand, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(lobjDBCommand, "Icremissiercode", DbType.String, vIcremissiercode);
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "Cur_out_holidaydetails");
                DALDatabase.AddCursor(currentDatabase, lobjDBCommand, "cur_out_branchdetails");
                DALDatabase.ExecuteReader(currentDatabase, lobjDBCommand, vBorrowReader);
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                // The command is still null if GetStoredProcCommand throws, so this check disposes
                // only a command that was actually created.
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
        }

        /// <summary>
        /// vIUACT is passed unchanged as the Icuact action code and is not checked here, so the
        /// operation the procedure performs depends on that value. lstrSaveIsInList starts as the
        /// empty string and is replaced only after ExecuteNonQuery completes.
        /// </summary>
        public string SaveRemissiers(string vIUACT, RemissierMasterSC vRemissierMasterSC)
        {
            string lstrSaveIsInList = string.Empty;            
            DbCommand lobjDBCommand = null;
            try
            {
                lobjDBCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_remissieremaster");
                // SetResult is applied before the inputs are added, and GetResult is read only
                // after ExecuteNonQuery, because the result value exists only once the procedure
                // has run.
                DALDatabase.SetResult(currentDatabase, lobjDBCommand);
                currentDatabase.AddInParameter(lobjDBCommand, "infirmnumber", DbType.Int32, vRemissierMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lobjDBCommand, "Icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(lobjDBCommand, "Icremissiercode", DbType.String, vRemissierMasterSC.Icremissiercode);
                currentDatabase.AddInParameter(lobjDBCommand, "Icremissiername", DbType.String, vRemissierMasterSC.Icremissiername);
                currentDatabase.AddInParameter(lobjDBCommand, "Icremissieraddress1", DbType.String, vRemissierMasterSC.Icremissieraddress1);
                currentDatabase.AddInParameter(lobjDBCommand, "Icremissieraddress2", DbType.String, vRemissierMasterSC.Icremissieraddress2);
                currentDatabase.AddInParameter(lobjDBCommand, "Icremissieraddress3", DbType.String, vRemissierMasterSC.Icremissieraddress3);
                currentDatabase.AddInParameter(lobjDBCommand, "Icbranchcode", DbType.String, vRemissierMasterSC.Icbranchcode);
                currentDatabase.ExecuteNonQuery(lobjDBCommand);
                lstrSaveIsInList = DALDatabase.GetResult(currentDatabase, lobjDBCommand);
            }
            catch (Exception lobjException)
            {
                DALException.SendException(lobjException);
            }
            finally
            {
                if (lobjDBCommand != null)
                    lobjDBCommand.Dispose();
            }
            return lstrSaveIsInList;
        }
    }
}
