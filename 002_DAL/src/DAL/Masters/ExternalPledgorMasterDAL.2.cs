/*
 * Reads and saves external pledgor records and looks up a DP name by id. The structure matches the
 * pledgee class. GetExternalPledgorMaster streams one output cursor into the caller's
 * BorrowReader. SaveExternalPledgorMaster maps an ExternalPledgorMasterSC onto procedure inputs
 * and returns the status text. GetPledgorDPNameList runs the same TBLCDSLDPMAST name query. Each
 * method disposes its command in finally and routes errors to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class ExternalPledgorMasterDAL : DALBase
    {
        public ExternalPledgorMasterDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }

        //To Get All External Pledgor Master
        public void GetExternalPledgorMaster(BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                // A package procedure that fills one output cursor; nothing else is bound before
                // the reader runs.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getExternalPledgor");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "Cur_out_externalpledgor");
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader);
            }
            catch (Exception dbEx)
            {
                DALException.SendException(dbEx);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }
        }


        //To Save External Pledgor Master
        public string SaveExternalPledgorMaster(ExternalPledgorMasterSC vExternalPledgorMasterSC, string vUact)
        {
            string vResult = string.Empty;
            DbCommand currentCommand = null;
            try
            {
                // The save binds no firm number. vUact is passed as Icuact unchanged.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_pledgormaster");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "Icuact", DbType.String, vUact);
                // The pledgor id and name are followed by the same address and contact parameter
                // names that the pledgee save uses, taken from the matching model properties.
                currentDatabase.AddInParameter(currentCommand, "Icpledgorboid", DbType.String, vExternalPledgorMasterSC.CPLEDGORBOID);
                currentDatabase.AddInParameter(currentCommand, "Icpledgorname", DbType.String, vExternalPledgorMasterSC.CPLEDGORNAME);
                currentDatabase.AddInParameter(currentCommand, "Icaddress1", DbType.String, vExternalPledgorMasterSC.CADDRESSLINE1);
                currentDatabase.AddInParameter(currentCommand, "Icaddress2", DbType.String, vExternalPledgorMasterSC.CADDRESSLINE2);
                currentDatabase.AddInParameter(currentCommand, "Icaddress3", DbType.String, vExternalPledgorMasterSC.CADDRESSLINE3);
                currentDatabase.AddInParameter(currentCommand, "Iccity", DbType.String, vExternalPledgorMasterSC.CCITY);
                currentDatabase.AddInParameter(currentCommand, "Icstate", DbType.String, vExternalPledgorMasterSC.CSTATE);
                currentDatabase.AddInParameter(currentCommand, "Iccountry", DbType.String, vExternalPledgorMasterSC.CCOUNTRY);
                currentDatabase.AddInParameter(currentCommand, "Icpin", DbType.String, vExternalPledgorMasterSC.CPINCODE);
                currentDatabase.AddInParameter(currentCommand, "Icemail", DbType.String, vExternalPledgorMasterSC.CEMAILADDRESS);

                currentDatabase.ExecuteNonQuery(currentCommand);
                // The status text comes from the result registered by SetResult before the inputs.
                // It stays empty if execution throws.
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception dbEx)
            {
                DALException.SendException(dbEx);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }
            return vResult;
        }
        public string GetPledgorDPNameList(string vDpID)
        {
            DbCommand currentCommand = null;
            string vQuery = string.Empty;
            string vDpName = string.Empty;
            try
            {
                // Same query text as GetDPNameList, and :ndpid is bound as a named parameter
                // rather than joined into the SQL.
                vQuery = @"select TBLCDSLDPMAST.cdpname from TBLCDSLDPMAST where ndpid=:ndpid";
                currentCommand = currentDatabase.GetSqlStringCommand(vQuery);
                currentDatabase.AddInParameter(currentCommand, "ndpid", DbType.String, vDpID);
                // The first column of the first row, or null when no DP row matches the id.
                var vScalar = currentDatabase.ExecuteScalar(currentCommand);
                // Convert.ToString maps null and DBNull to an empty string, so callers get an
                // empty name rather than null for an unknown id.
                vDpName = Convert.ToString(vScalar);
            }
            catch (Exception dbEx)
            {
                DALException.SendException(dbEx);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }
            // Also empty if the query failed and SendException returned without throwing.
            return vDpName;
        }
    }
}
