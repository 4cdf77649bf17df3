/*
 * Reads the stamp duty records into a DataTable and saves a stamp duty import by file name, each
 * through one stored procedure call on the database held by DALBase. Both methods build a command,
 * run it and dispose it in a finally block. Any exception is passed to DALException.SendException
 * rather than left to escape directly.
 */
using System;
using System.Data; 
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using Model;
using DAL; 

namespace BelmeRa.DAL.Masters
{
    public sealed class StampDutyMasterDAL : DALBase
    {

        public StampDutyMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { 
        }
       
        /// <summary>
        /// Runs the read procedure with one output cursor and loads it into a table named Table1.
        /// Returns null when any step throws, because the assignment to vResultDataTble is then
        /// never reached.
        /// </summary>
        public DataTable GetStampDutyDetails() 
        { 
           DataTable vResultDataTble = null;
                DbCommand vDbCmd = null; 
            
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_stampduty.sp_getstampduty"); 
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_cmforpoamaster");
                vResultDataTble = DALDatabase.ExecuteDataTable(currentDatabase, vDbCmd,"Table1"); 
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }

            return vResultDataTble; 
         }

        public string SaveStampDutyDetails(StampDutyMasterSC vStampDutyMasterSC, string vICIMPORTFILENAME)
        {
            string vResultStr = string.Empty;
            DbCommand vDbCmd = null;
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_stampduty.sp_savestampduty");
                // SetResult is called before execution so that GetResult can read the procedure's
                // result string afterwards. Only the import file name is sent as input.
                DALDatabase.SetResult(currentDatabase, vDbCmd);
                currentDatabase.AddInParameter(vDbCmd, "icfilename", DbType.String, vICIMPORTFILENAME);
                currentDatabase.ExecuteNonQuery(vDbCmd);
                vResultStr = DALDatabase.GetResult(currentDatabase, vDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
            return vResultStr;
        }
    }
}
