/*
 * Reads and imports the stamp duty master through the stamp duty package. The read fills one
 * output cursor into a DataTable named "Table1". The save passes only an import file name and
 * returns the procedure's result message.
 */
using System;
using System.Data;
using DAL;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
using System.Data.Common;

namespace BelmeRa.DAL.Masters
{
    public sealed class StampDutyMasterDAL:DALBase
    {
        public StampDutyMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public DataTable GetStampDutyDetails()
        {
            DataTable GetStampDutyDetails = null;
            DbCommand command = null;
            try
            {
                command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_stampduty.sp_getstampduty");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_cmforpoamaster");
                // If an exception is caught and SendException returns, the method returns null,
                // because the table variable is never assigned on that path.
                GetStampDutyDetails = DALDatabase.ExecuteDataTable(currentDatabase, command, "Table1");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (command != null) command.Dispose();
            }
            return GetStampDutyDetails;
        }

        public string SaveStampDutyDetails(StampDutyMasterSC vStampDutyMasterSC, string vICIMPORTFILENAME)
        {
            string strMessage = string.Empty;
            DbCommand Command = null;
            try
            {
                Command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_stampduty.sp_savestampduty");
                DALDatabase.SetResult(currentDatabase, Command);
                // The file name is the save procedure's only input besides the result parameter
                // added by SetResult.
                currentDatabase.AddInParameter(Command, "icfilename", DbType.String, vICIMPORTFILENAME);
                currentDatabase.ExecuteNonQuery(Command);
                // The message comes from the procedure's result output. If an exception is caught
                // and SendException returns, it stays empty.
                strMessage = DALDatabase.GetResult(currentDatabase, Command);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
            return strMessage;
        }

    }
}
