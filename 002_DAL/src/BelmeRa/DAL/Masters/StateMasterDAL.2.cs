/*
 * Reads and updates the state master through the masters query package. The read fills one output
 * cursor into a DataTable named "Table1". The update binds firm, action code, state identity, GST
 * settings and flags. It then streams the refreshed state list from an output cursor into a
 * BorrowReader and returns the procedure's ocresult value in a list.
 */
using System;
using System.Collections.Generic;
using DAL;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
using System.Data;
using System.Data.Common;

namespace BelmeRa.DAL.Masters
{
    public sealed class StateMasterDAL:DALBase
    {
        public StateMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public DataTable GetStateMasterDetails()
        {
            DataTable GetStateMasterDetails = null;
            DbCommand command = null;
            try
            {
                command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_executequerymasters.sp_getstates");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_cmforpoamaster");
                // If an exception is caught and SendException returns, the method returns null,
                // because the table variable is never assigned on that path.
                GetStateMasterDetails = DALDatabase.ExecuteDataTable(currentDatabase, command, "Table1");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (command != null) command.Dispose();
            }
            return GetStateMasterDetails;
        }

        public List<string> SaveStateMasterDetails
            (StateMasterSC vStatemasterParamSC, string vIUAct, BorrowReader vBorrowReader)
        {
            List<string> ResultInfo = new List<string>();
            DbCommand Command = null;
            try
            {
                Command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_executequerymasters.sp_updatestates");
                DALDatabase.SetResult(currentDatabase, Command);
                currentDatabase.AddInParameter(Command, "infirmnumber", DbType.Int32, vStatemasterParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(Command, "ICUAct", DbType.String, vIUAct);
                currentDatabase.AddInParameter(Command, "InStateCode", DbType.Int32, vStatemasterParamSC.NSTATECODE);
                currentDatabase.AddInParameter(Command, "IcStateName", DbType.String, vStatemasterParamSC.CSTATENAME);
                // Boolean flags become "Y" or "N" strings, and the default-state flag below
                // follows the same rule.
                currentDatabase.AddInParameter(Command, "IcApplyServiceTax", DbType.String, vStatemasterParamSC.CAPPLYSERVICETAX ? "Y" : "N");
                currentDatabase.AddInParameter(Command, "icgststatecode", DbType.String, vStatemasterParamSC.CGSTSTATECODE);
                // The four GST percentages are bound as Double, so fractional rates pass through
                // unchanged.
                currentDatabase.AddInParameter(Command, "incgstpercent", DbType.Double, vStatemasterParamSC.NCGSTPERCENT);
                currentDatabase.AddInParameter(Command, "insgstpercent", DbType.Double, vStatemasterParamSC.NSGSTPERCENT);
                currentDatabase.AddInParameter(Command, "inigstpercent", DbType.Double, vStatemasterParamSC.NIGSTPERCENT);
                currentDatabase.AddInParameter(Command, "inugstpercent", DbType.Double, vStatemasterParamSC.NUGSTPERCENT);
                currentDatabase.AddInParameter(Command, "inunionterritory", DbType.Int32, vStatemasterParamSC.NUNIONTERRITORY);
                currentDatabase.AddInParameter(Command, "icgstnumber", DbType.String, vStatemasterParamSC.CGSTNUMBER);
                currentDatabase.AddInParameter(Command, "icdefaultstate", DbType.String, vStatemasterParamSC.CDEFAULTSTATE ? "Y" : "N");
                currentDatabase.AddInParameter(Command, "iccdslstatecode", DbType.String, vStatemasterParamSC.CCDSLSTATECODE);
                // The caller tag is the fixed text ".NET" on every call.
                currentDatabase.AddInParameter(Command, "iccalledfrom", DbType.String, ".NET");
                DALDatabase.AddCursor(currentDatabase, Command, "cur_out_statesmaster");
                DALDatabase.ExecuteReader(currentDatabase, Command, vBorrowReader);
                // ocresult is read only after ExecuteReader because the output is filled by that
                // execution. On success the list holds exactly one entry. If an exception is
                // caught and SendException returns, the list comes back empty.
                ResultInfo.Add(DALDatabase.GetValue(currentDatabase, Command, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
            return ResultInfo;
        }
    }
}
