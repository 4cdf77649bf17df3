/*
 * Reads and saves region master data for a firm through stored procedures on the inherited
 * currentDatabase. GetRegionDetails returns two cursors through the caller's BorrowReader, and
 * SaveRegionDetails sends the region code, name, address lines and zone code together with an
 * action code, then returns the procedure's result text.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using TelraVio;
using CustomException;

namespace DAL.Masters
{
    /// <summary>
    /// Statement      :	Data access file for Master Region module
    /// Project        :  BelmeRa
    /// Description    :	It has all methods of Region as partof Masters
    /// List of Methods
    /// 1)   GetRegionDetails    - Get details of Region for the given financenumber
    /// 2)   SaveRegionDetails   - Save Details to database for the given financenumber and vUact-Type(Region List)
    /// </summary>
    public sealed class RegionMasterDAL : DALBase
    {
        public RegionMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }
        /// <summary>
        /// DAL method to get Region details for the given financenumber
        /// </summary>
        /// <param name="vINFIRMNUMBER"></param>
        /// <param name="vBorrowReader"></param>
        public void GetRegionDetails(int vINFIRMNUMBER, BorrowReader vBorrowReader)
        {
            DbCommand currentDbCommand = null;
            // This try has no catch, so any failure passes straight to the caller once the finally
            // block has disposed the command. The save method below instead routes failures to
            // DALException.SendException.
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getregionmaster"); //Set the name of the stored proc to execute
                //Add all IN Parameters
                currentDatabase.AddInParameter(currentDbCommand, "infirmnumber", DbType.Int64, vINFIRMNUMBER);
                //Add all DBCursors //Add Out Cursor - Does not open reader //ADD Results- Does not open reader
                //Add Out Params -Does not open reader
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_first_table");
                // Two cursors come back in the order they are added, the first table before the
                // second.
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_second_table");
                //Execute DataReader / donot dipose the reader
                DALDatabase.ExecuteReader(currentDatabase, currentDbCommand, vBorrowReader);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
        }

        /// <summary>
        /// DAL method to save Region details to database.Call the stp to perform the action
        /// </summary>
        /// <param name="vRegionMasterSC">RegionMasterSC instance</param>
        /// <param name="vIUACT">Unique action code to identify the requist</param>
        /// <returns>Result after save</returns>
        public string SaveRegionDetails(Model.Masters.RegionMasterSC vRegionMasterSC, string vIUACT)
        {
            string strResult = string.Empty;
            DbCommand currentDbCommand = null;
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_regionmaster"); //Set the name of the stored proc to execute
                // SetResult is placed before the IN parameters and read back by GetResult after
                // execution, and that read value is what the method returns.
                DALDatabase.SetResult(currentDatabase, currentDbCommand); //It works based on the convention query/Url 
                //Add all IN Parameters
                currentDatabase.AddInParameter(currentDbCommand, "NFIRMNUMBER", DbType.Int16, vRegionMasterSC.NFIRMNUMBER);
                // vIUACT comes from the caller, and every other value is taken from the model as
                // it stands, including null or empty address lines.
                currentDatabase.AddInParameter(currentDbCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(currentDbCommand, "icrocode", DbType.String, vRegionMasterSC.CREGIONCODE);
                currentDatabase.AddInParameter(currentDbCommand, "icroname", DbType.String, vRegionMasterSC.CREGIONNAME);
                currentDatabase.AddInParameter(currentDbCommand, "icaddress1", DbType.String, vRegionMasterSC.CADDRESS1);
                currentDatabase.AddInParameter(currentDbCommand, "icaddress2", DbType.String, vRegionMasterSC.CADDRESS2);
                currentDatabase.AddInParameter(currentDbCommand, "icaddress3", DbType.String, vRegionMasterSC.CADDRESS3);
                currentDatabase.AddInParameter(currentDbCommand, "iczocode ", DbType.String, vRegionMasterSC.CZONECODE);
                //Execute stored proc
                currentDatabase.ExecuteNonQuery(currentDbCommand);
                //Get Output from current Command.
                strResult = DALDatabase.GetResult(currentDatabase, currentDbCommand);
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
            // This is empty when GetResult was never reached.
            return strResult;
        }
    }
}
