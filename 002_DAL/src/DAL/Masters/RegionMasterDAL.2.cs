/*
 * Reads and maintains region master records through stored procedures. GetRegionDetails streams
 * two cursors for a firm into a BorrowReader. SaveRegionDetails sends an action code with the
 * region code, name, three address lines and zone code from a RegionMasterSC, and returns the
 * procedure's result message.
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
    public sealed class RegionMasterDAL : DALBase
    {
        public RegionMasterDAL(UserSC vCurrUserObj)  
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// This read has no catch block. Any error from building or executing the command
        /// propagates straight to the caller after the finally block disposes the command.
        /// </summary>
        public void GetRegionDetails(int vINFIRMNUMBER, BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getregionmaster");                
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", System.Data.DbType.Int64, vINFIRMNUMBER);                
                DALDatabase.AddCursor(currentDatabase, DALCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "cur_out_second_table");
                DALDatabase.ExecuteReader(currentDatabase, DALCommand, vBorrowReader);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
        }

        public string SaveRegionDetails(RegionMasterSC vRegionMasterSC, string vIUACT)
        {
            string lMessage = string.Empty;
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_regionmaster");
                DALDatabase.SetResult(currentDatabase, DALCommand);
                // The firm number is bound as Int16 here, while the read binds it as Int64. The
                // parameter type limits the value to the 16-bit range, at most 32767.
                currentDatabase.AddInParameter(DALCommand, "NFIRMNUMBER", System.Data.DbType.Int16, vRegionMasterSC.NFIRMNUMBER);
                // vIUACT is passed through unchanged; this layer never inspects the action code.
                currentDatabase.AddInParameter(DALCommand, "icuact", System.Data.DbType.String, vIUACT);
                currentDatabase.AddInParameter(DALCommand, "icrocode", System.Data.DbType.String, vRegionMasterSC.CREGIONCODE);
                currentDatabase.AddInParameter(DALCommand, "icroname", System.Data.DbType.String, vRegionMasterSC.CREGIONNAME);
                currentDatabase.AddInParameter(DALCommand, "icaddress1", System.Data.DbType.String, vRegionMasterSC.CADDRESS1);
                currentDatabase.AddInParameter(DALCommand, "icaddress2", System.Data.DbType.String, vRegionMasterSC.CADDRESS2);
                currentDatabase.AddInParameter(DALCommand, "icaddress3", System.Data.DbType.String, vRegionMasterSC.CADDRESS3);
                currentDatabase.AddInParameter(DALCommand, "iczocode ", System.Data.DbType.String, vRegionMasterSC.CZONECODE);
                currentDatabase.ExecuteNonQuery(DALCommand);

                // The message is read only after the procedure has run; on an exception lMessage
                // keeps its empty initial value.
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
