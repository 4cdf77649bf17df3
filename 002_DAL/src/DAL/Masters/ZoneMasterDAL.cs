/*
 * Reads and saves zone master records for a firm. GetZoneDetails streams one output cursor into a
 * reader borrowed from the caller and lets exceptions reach the caller. SaveZoneDetails sends the
 * zone's code, name, address lines, state, city and PIN with an action code to sp_zonemaster,
 * returns the procedure's result message and passes exceptions to DALException.SendException. Both
 * dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL;
using Model.Authentication;
using Model.Masters;

namespace DAL.Masters
{
    public sealed class ZoneMasterDAL : DALBase
    {
        public ZoneMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// With no catch block, a failure here propagates to the caller once the finally block has
        /// disposed the command.
        /// </summary>
        public void GetZoneDetails(int vINFIRMNUMBER, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getzonemaster");
                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Int64, vINFIRMNUMBER);
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
        }

        /// <summary>
        /// vIUACT is passed unchanged as icuact. The result string is read only after
        /// ExecuteNonQuery and stays empty when an earlier step throws.
        /// </summary>
        public string SaveZoneDetails(ZoneMasterSC vZoneMasterSC, string vIUACT)
        {
            string vMesgStr = string.Empty;
            DbCommand vDbCmd = null;

            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_zonemaster");
                DALDatabase.SetResult(currentDatabase, vDbCmd);
                // The firm number is typed Int16 here, while the read sends it as Int64, so it
                // must fit in -32768 to 32767.
                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Int16, vZoneMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCmd, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(vDbCmd, "iczocode", DbType.AnsiString, vZoneMasterSC.CZONECODE);
                currentDatabase.AddInParameter(vDbCmd, "iczoname", DbType.AnsiString, vZoneMasterSC.CZONENAME);
                currentDatabase.AddInParameter(vDbCmd, "icaddress1", DbType.AnsiString, vZoneMasterSC.CADDRESS1);
                currentDatabase.AddInParameter(vDbCmd, "icaddress2", DbType.AnsiString, vZoneMasterSC.CADDRESS2);
                currentDatabase.AddInParameter(vDbCmd, "icaddress3", DbType.AnsiString, vZoneMasterSC.CADDRESS3);
                currentDatabase.AddInParameter(vDbCmd, "icstate", DbType.AnsiString, vZoneMasterSC.CSTATE);
                currentDatabase.AddInParameter(vDbCmd, "iccity", DbType.AnsiString, vZoneMasterSC.CCITY);
                currentDatabase.AddInParameter(vDbCmd, "icpin", DbType.AnsiString, vZoneMasterSC.CPIN);
                currentDatabase.ExecuteNonQuery(vDbCmd);
                vMesgStr = DALDatabase.GetResult(currentDatabase, vDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
            return vMesgStr;
        }
    }
}
