/*
 * Reads and saves external pledgee records and looks up a DP name by id. GetExternalPledgeeMaster
 * streams one output cursor into the caller's BorrowReader. SaveExternalPledgeeMaster maps an
 * ExternalPledgeeMasterSC onto procedure inputs and returns the status text. GetDPNameList runs a
 * parameterised query on TBLCDSLDPMAST and returns a single name. Each method disposes its command
 * in finally and passes errors to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class ExternalPledgeeMasterDAL : DALBase    
    {
        public ExternalPledgeeMasterDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }

        //To Get All External Pledgee Master
        public void GetExternalPledgeeMaster(BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                // A package procedure that fills a single output cursor; no input parameters are
                // bound.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getExternalPledgee");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "Cur_out_externalpledgee");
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


        //To Save External Pledgee Master
        public string SaveExternalPledgeeMaster(ExternalPledgeeMasterSC vExternalPledgeeMasterSC, string vUact)
        {
            string vResult = string.Empty;
            DbCommand currentCommand = null;
            try
            {
                // The save binds no firm number. vUact is forwarded as Icuact without any check.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_pledgeemaster");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "Icuact", DbType.String, vUact);
                // CADDRESSLINE1 to CADDRESSLINE3, CPINCODE and CEMAILADDRESS map to the shorter
                // procedure names Icaddress1 to Icaddress3, Icpin and Icemail.
                currentDatabase.AddInParameter(currentCommand, "Icpledgeeboid", DbType.String, vExternalPledgeeMasterSC.CPLEDGEEBOID);
                currentDatabase.AddInParameter(currentCommand, "Icpledgeename", DbType.String, vExternalPledgeeMasterSC.CPLEDGEENAME);
                currentDatabase.AddInParameter(currentCommand, "Icaddress1", DbType.String, vExternalPledgeeMasterSC.CADDRESSLINE1);
                currentDatabase.AddInParameter(currentCommand, "Icaddress2", DbType.String, vExternalPledgeeMasterSC.CADDRESSLINE2);
                currentDatabase.AddInParameter(currentCommand, "Icaddress3", DbType.String, vExternalPledgeeMasterSC.CADDRESSLINE3);
                currentDatabase.AddInParameter(currentCommand, "Iccity", DbType.String, vExternalPledgeeMasterSC.CCITY);
                currentDatabase.AddInParameter(currentCommand, "Icstate", DbType.String, vExternalPledgeeMasterSC.CSTATE);
                currentDatabase.AddInParameter(currentCommand, "Iccountry", DbType.String, vExternalPledgeeMasterSC.CCOUNTRY);
                currentDatabase.AddInParameter(currentCommand, "Icpin", DbType.String, vExternalPledgeeMasterSC.CPINCODE);
                currentDatabase.AddInParameter(currentCommand, "Icemail", DbType.String, vExternalPledgeeMasterSC.CEMAILADDRESS);
                
                currentDatabase.ExecuteNonQuery(currentCommand);
                // GetResult pairs with the SetResult call made before the inputs were added. If
                // execution throws, vResult stays empty.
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
        public string GetDPNameList(string vDpID)
        {
            DbCommand currentCommand = null;
            string vQuery = string.Empty;
            string vDpName = string.Empty;
            try
            {
                // :ndpid is a named bind placeholder, so vDpID reaches the database as a parameter
                // value and not as SQL text.
                vQuery = @"select TBLCDSLDPMAST.cdpname from TBLCDSLDPMAST where ndpid=:ndpid";
                currentCommand = currentDatabase.GetSqlStringCommand(vQuery);
                // The id is bound as a string even though the column is compared as ndpid.
                currentDatabase.AddInParameter(currentCommand, "ndpid", DbType.String, vDpID);
                // ExecuteScalar yields the first column of the first row, or null when no row
                // matches. Convert.ToString turns null or DBNull into an empty string, so the
                // method never returns null.
                var vScalar = currentDatabase.ExecuteScalar(currentCommand);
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
            // Also empty when the lookup fails and SendException returns without throwing.
            return vDpName;
        }
    }
}
