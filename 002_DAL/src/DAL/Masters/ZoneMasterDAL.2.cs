/*
 * Loads and saves zone master records through dpcdsl stored procedures on the current database.
 * GetZoneDetails streams one cursor of zones for a firm into the caller's BorrowReader and lets
 * its exceptions reach the caller. SaveZoneDetails sends one zone with an action code, catches
 * errors into DALException.SendException and returns the procedure's result text.
 */
using System;
using DAL;
using System.Data.Common;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace DAL.Masters  
{
    public sealed class ZoneMasterDAL : DALBase
    {
        public ZoneMasterDAL(UserSC vCurrUserObj): base(vCurrUserObj)
        {

        }

        /// <summary>
        /// There is no catch, so errors propagate to the caller, while the finally block still
        /// disposes the command.
        /// </summary>
        public void GetZoneDetails(int vINFIRMNUMBER, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getzonemaster");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vINFIRMNUMBER);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Sends one zone record with the action code vIUACT and returns the GetResult text, which
        /// stays empty if the exception path is taken and SendException returns.
        /// </summary>
        public string SaveZoneDetails(ZoneMasterSC vZoneMasterSC, string vIUACT)
        {
            string strRetMesg = string.Empty;
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_zonemaster");

                DALDatabase.SetResult(currentDatabase, cmd);
                // The firm number is bound as Int16 and all text fields as AnsiString; the zone
                // code and name bind to iczocode and iczoname.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vZoneMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(cmd, "iczocode", DbType.AnsiString, vZoneMasterSC.CZONECODE);
                currentDatabase.AddInParameter(cmd, "iczoname", DbType.AnsiString, vZoneMasterSC.CZONENAME);
                currentDatabase.AddInParameter(cmd, "icaddress1", DbType.AnsiString, vZoneMasterSC.CADDRESS1);
                currentDatabase.AddInParameter(cmd, "icaddress2", DbType.AnsiString, vZoneMasterSC.CADDRESS2);
                currentDatabase.AddInParameter(cmd, "icaddress3", DbType.AnsiString, vZoneMasterSC.CADDRESS3);
                currentDatabase.AddInParameter(cmd, "icstate", DbType.AnsiString, vZoneMasterSC.CSTATE);
                currentDatabase.AddInParameter(cmd, "iccity", DbType.AnsiString, vZoneMasterSC.CCITY);
                currentDatabase.AddInParameter(cmd, "icpin", DbType.AnsiString, vZoneMasterSC.CPIN);                
                currentDatabase.ExecuteNonQuery(cmd);
                strRetMesg = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            return strRetMesg;
        }

    }
}
