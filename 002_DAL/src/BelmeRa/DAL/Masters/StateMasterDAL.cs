/*
 * Loads the state list and inserts or updates one state through the state procedures, including
 * its GST percentages, default-state flag and state codes. The read fills a DataTable directly.
 * The save streams its output cursor into a reader borrowed from the caller and returns the
 * procedure's result message in a list. Both dispose the command in finally and route exceptions
 * to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Model.Masters;
using Model.Authentication;
using DAL;



namespace BelmeRa.DAL.Masters
{
    public sealed class StateMasterDAL : DALBase 
    {
        public StateMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { 
        }
       
        /// <summary>
        /// Returns the rows of the one output cursor as a table named Table1, or null when any step
        /// throws before the assignment.
        /// </summary>
        public DataTable GetStateMasterDetails() 
        { 
           DataTable vResultDataTble = null;
                DbCommand vDbCmd = null; 
            
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getstates");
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

        
        /// <summary>
        /// Sends every state field in a single call, with vIUAct passed unchanged as ICUAct. Once
        /// execution succeeds, the list holds the procedure's ocresult message as its only entry.
        /// It stays empty when an earlier step throws.
        /// </summary>
        public List<string> SaveStateMasterDetails(StateMasterSC vStatemasterParamSC, string vIUAct, DALBase.BorrowReader vBorrowReader)
        {
            List<string> vResultNarrationSCList = new List<string>(); 
            DbCommand vDbCmd = null;

            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_updatestates");
                DALDatabase.SetResult(currentDatabase, vDbCmd);
                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", DbType.Int32, vStatemasterParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCmd, "ICUAct", DbType.String, vIUAct);
                currentDatabase.AddInParameter(vDbCmd, "InStateCode", DbType.Int32, vStatemasterParamSC.NSTATECODE);
                currentDatabase.AddInParameter(vDbCmd, "IcStateName", DbType.String, vStatemasterParamSC.CSTATENAME);
                // The two bool fields are sent as the strings Y and N, so CAPPLYSERVICETAX true
                // becomes Y and false becomes N.
                currentDatabase.AddInParameter(vDbCmd, "IcApplyServiceTax", DbType.String, vStatemasterParamSC.CAPPLYSERVICETAX ? "Y" : "N");

                currentDatabase.AddInParameter(vDbCmd, "icgststatecode", DbType.String, vStatemasterParamSC.CGSTSTATECODE);
                currentDatabase.AddInParameter(vDbCmd, "incgstpercent", DbType.Double, vStatemasterParamSC.NCGSTPERCENT);
                currentDatabase.AddInParameter(vDbCmd, "insgstpercent", DbType.Double, vStatemasterParamSC.NSGSTPERCENT);
                currentDatabase.AddInParameter(vDbCmd, "inigstpercent", DbType.Double, vStatemasterParamSC.NIGSTPERCENT);
                currentDatabase.AddInParameter(vDbCmd, "inugstpercent", DbType.Double, vStatemasterParamSC.NUGSTPERCENT);
                currentDatabase.AddInParameter(vDbCmd, "inunionterritory", DbType.Int32, vStatemasterParamSC.NUNIONTERRITORY);

                currentDatabase.AddInParameter(vDbCmd, "icgstnumber", DbType.String, vStatemasterParamSC.CGSTNUMBER);
                currentDatabase.AddInParameter(vDbCmd, "icdefaultstate", DbType.String, vStatemasterParamSC.CDEFAULTSTATE ? "Y" : "N");
                currentDatabase.AddInParameter(vDbCmd, "iccdslstatecode", DbType.String, vStatemasterParamSC.CCDSLSTATECODE);
                // The iccalledfrom argument is fixed to .NET for every call from this class.
                currentDatabase.AddInParameter(vDbCmd, "iccalledfrom", DbType.String, ".NET");

                // The output cursor is registered after all inputs, and then the borrowed reader
                // is run over it. GetValue must stay after ExecuteReader, because ocresult is only
                // filled by execution.
                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_statesmaster");
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader);
                vResultNarrationSCList.Add(DALDatabase.GetValue(currentDatabase, vDbCmd, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null) vDbCmd.Dispose();
            }
            return vResultNarrationSCList;
        }
   }
}
