/*
 * Runs dpcdsl.pk_expoholding.sp_exptransactionsmiles for one firm over a transaction date range,
 * with a group code, a market option and a file name, and returns the string result read back
 * through DALDatabase.GetResult. It follows the same order as the holding export: create the
 * command, SetResult, bind inputs, execute, GetResult, dispose.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using DAL;
using Model.Masters.Reports;
using Model.Export;
using Model.Enrollment;
using Model.KMLLogin;
using Model.Masters.Miles.Holding;
using Model.Masters.Miles.Trans;

namespace BelmeRa.DAL.File
{
    public sealed class ExportMilesTransactionDAL : global::DAL.DALBase
    {
        public ExportMilesTransactionDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// The range is passed as given, with DFROMDATE and DTODATE each formatted as dd/MM/yyyy
        /// text.
        /// </summary>
        public string ExportMilesTransaction(TempExportMilesTransSC vTempExportMilesTransSC, out string vFileName)
        {
            DbCommand vDbCommand = null;
            vFileName = string.Empty;
            string vResult = string.Empty;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_exptransactionsmiles");
                global::DAL.DALDatabase.SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vTempExportMilesTransSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "idtrandatefrom", DbType.String, vTempExportMilesTransSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "idtrandateto", DbType.String, vTempExportMilesTransSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vDbCommand, "icgroupcode", DbType.String, vTempExportMilesTransSC.CGROUPCODE.ToString());
                // A COPTION of exactly "O" is sent as "On Market"; any other value, including null
                // or a lowercase "o", is sent as "Off Market".
                currentDatabase.AddInParameter(vDbCommand, "icoption", DbType.String, vTempExportMilesTransSC.COPTION == "O" ? "On Market" : "Off Market");
                currentDatabase.AddInParameter(vDbCommand, "icfilename", DbType.String, vTempExportMilesTransSC.CFILENAME);
                currentDatabase.ExecuteNonQuery(vDbCommand);

                vResult = global::DAL.DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception e)
            {
                global::DAL.DALException.SendException(e);
            }
            finally
            {
                // The finally block disposes the command whether execution succeeded or threw, and
                // the null check covers a failure inside GetStoredProcCommand itself.
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }
    }
}
