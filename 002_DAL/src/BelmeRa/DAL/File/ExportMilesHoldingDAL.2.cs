/*
 * Exports holdings as of one date for a firm and group code to a named file by running a single
 * stored procedure. It then returns the procedure's result message, read after execution. The out
 * parameter vFileName is always set to an empty string. Exceptions go to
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
    public sealed class ExportMilesHoldingDAL : DALBase
    {
        #region Constructor

        public ExportMilesHoldingDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// STORE PROCEDURE NAME =dpcdsl.pk_expoholding.SP_EXPHOLDINGMILES:
        /// Export  Miles Holding 
        /// </summary>
        /// <param name="vTempExportMilesTransSC"></param>
        /// <param name="vFileName"></param>
        /// <returns>string</returns>
        /// 
        public string ExportMilesHolding(TempExportMilesTransSC  vTempExportMilesTransSC, out string vFileName)
        {
            DbCommand dbCommand = null;
            vFileName = string.Empty;
            string  lcResultMsg  = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_expoholding.sp_expholdingmiles");

                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vTempExportMilesTransSC.NFIRMNUMBER);
                // The holding date is sent as dd/MM/yyyy text formatted with the current culture,
                // so the "/" becomes that culture's date separator.
                currentDatabase.AddInParameter(dbCommand, "idholdingdate ", DbType.String, vTempExportMilesTransSC.DHOLDINGDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icgroupcode", DbType.String, vTempExportMilesTransSC.CGROUPCODE.ToString());
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vTempExportMilesTransSC.CFILENAME);

                // The result must be read after this call, since the output value is filled only
                // once the procedure has run.
                currentDatabase.ExecuteNonQuery(dbCommand);

                ////Get the Parameters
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
            return lcResultMsg ;
        }
        #endregion
    }


}
