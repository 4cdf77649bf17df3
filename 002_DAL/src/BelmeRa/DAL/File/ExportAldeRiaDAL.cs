/*
 * Runs one of two export procedures for a firm and a date range, passing the target file name, and
 * returns the procedure's result message. Both methods follow the same sequence: add the result
 * parameter, bind the inputs, run ExecuteNonQuery, then read the result through
 * DALDatabase.GetResult. The read must come last, because output values are filled only by the
 * call. The out parameter vFileName is always set to an empty string. Exceptions go to
 * DALException.SendException and the command is disposed in finally.
 */
using System;
using System.Data.Common;
using DAL;
using BelmeRa.Model.Export;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL.File
{
    public sealed class ExportAldeRiaDAL : DALBase
    {
        #region Constructor

        public ExportAldeRiaDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// STORE PROCEDURE NAME =dpcdsl.Pk_ExportDataForAldeRia.SpExpOffMktLtcg
        /// Purpose : Off market Long Term Capital Gain
        /// </summary>
        /// <param name="vExportAldeRiaSC"></param>
        /// <param name="vFileName"></param>
        /// <returns>string</returns>
        public string ExportOffMktLTCG(ExportAldeRiaSC vExportAldeRiaSC, out string vFileName)
        {
            DbCommand dbCommand = null;
            vFileName = string.Empty;
            string lcResultMsg = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_exportdataforalderia.Spexpoffmktltcg");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", System.Data.DbType.Int32, vExportAldeRiaSC.NFIRMNUMBER);
                // No explicit culture is given, so the "/" in the format is replaced by the
                // current culture's date separator. The text the procedure receives therefore
                // depends on the thread's culture, whereas BillTransactionComparisonDAL passes
                // CultureInfo.InvariantCulture for the same format.
                currentDatabase.AddInParameter(dbCommand, "icfromdate", System.Data.DbType.String, vExportAldeRiaSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ictodate", System.Data.DbType.String, vExportAldeRiaSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icfilename", System.Data.DbType.String, vExportAldeRiaSC.CFILENAME);

                // No rows come back here; the procedure is run only for its work and its result
                // value.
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
            // If an exception reaches SendException and SendException returns, lcResultMsg is
            // still the empty string it started as.
            return lcResultMsg;
        }


        /// <summary>
        /// STORE PROCEDURE NAME =dpcdsl.Pk_ExportDataForAldeRia.SpExpRightsLtcg
        /// Purpose : Rights Long Term Capital Gain
        /// </summary>
        /// <param name="vExportAldeRiaSC"></param>
        /// <param name="vFileName"></param>
        /// <returns>string</returns>
        public string ExportRightsLTCG(ExportAldeRiaSC vExportAldeRiaSC, out string vFileName)
        {

            DbCommand dbCommand = null;
            vFileName = string.Empty;
            string lcResultMsg = string.Empty;
            try
            {
                // The parameters and sequence are the same as in ExportOffMktLTCG; only the
                // procedure name differs, so the two methods stay in step only if they are edited
                // together.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_exportdataforalderia.spexprightsltcg");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", System.Data.DbType.Int32, vExportAldeRiaSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icfromdate", System.Data.DbType.String, vExportAldeRiaSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ictodate", System.Data.DbType.String, vExportAldeRiaSC.DTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icfilename", System.Data.DbType.String, vExportAldeRiaSC.CFILENAME);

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
            return lcResultMsg;
        }

        #endregion
    }


}
