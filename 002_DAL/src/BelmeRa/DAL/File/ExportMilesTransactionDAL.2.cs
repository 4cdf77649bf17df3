/*
 * Exports transactions for a firm, date range, group code and option to a named file by running
 * one of two stored procedures. It then returns the result message, read after execution. The
 * procedure is chosen from the logged-in user's NDPID, and both variants receive the same
 * parameters in the same order. The out parameter vFileName is always empty. Exceptions go to
 * DALException.SendException and the command is disposed in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL;
using BelmeRa.Model.Export;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL.File
{
    public sealed class ExportMilesTransactionDAL : DALBase
    {
        #region Constructor

        public ExportMilesTransactionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// STORE PROCEDURE NAME =dpcdsl.pk_expoholding.SP_EXPTRANSACTIONSMILES (or) SP_EXPTRANSACTIONSMILESGEPL
        /// Export  Miles Transaction 
        /// </summary>
        /// <param name="vTempExportMilesTransSC"></param>
        /// <param name="vFileName"></param>
        /// <returns>string</returns>
        /// 
        public string ExportMilesTransaction(TempExportMilesTransSC vTempExportMilesTransSC, out string vFileName)
        {
            DbCommand dbCommand = null;
            vFileName = string.Empty;
            string lcResultMsg = string.Empty;

            try
            {
                // Only an NDPID of exactly 12600 selects the gepl procedure; every other value,
                // including zero, runs sp_exptransactionsmiles.
                if (CurrUserObj.NDPID == 12600)
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_exptransactionsmilesgepl");
                }
                else
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_exptransactionsmiles");
                }

                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vTempExportMilesTransSC.NFIRMNUMBER);
                // Both dates are formatted with the current culture, so the "/" in dd/MM/yyyy
                // becomes that culture's date separator.
                currentDatabase.AddInParameter(dbCommand, "idtrandatefrom", DbType.String, vTempExportMilesTransSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "idtrandateto", DbType.String, vTempExportMilesTransSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icgroupcode", DbType.String, vTempExportMilesTransSC.CGROUPCODE.ToString());
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vTempExportMilesTransSC.COPTION);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vTempExportMilesTransSC.CFILENAME);

                currentDatabase.ExecuteNonQuery(dbCommand);

                //Get the parameters
                lcResultMsg = DALDatabase.GetResult(currentDatabase, dbCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return lcResultMsg;
        }
        #endregion
    }


}
