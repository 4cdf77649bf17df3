/*
 * Fetches transaction fee breakup data at three drill-down levels. The first two levels build
 * stored procedure commands directly on currentDatabase. The ISGST flag chooses between a GST
 * package and a non-GST package, and also decides which extra parameters and cursors are added.
 * The third level goes through TelraVio.MISReports like the other report classes. The first two
 * methods report and swallow errors and still return what was loaded, and the zoom call also
 * writes CAPPLYTOALLHOLDERS back onto the caller's parameter object.
 */
using System;
using System.Data;
using System.Data.Common;


using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using TelraVio;




namespace DAL.MISReport
{
    public sealed class ReportTransactionBreakupDAL : DALBase
    {
     
        #region Constructors

        /// <summary>
        /// Parametrised Constructor
        /// </summary>
        /// <param name="vCurrUserObj">CurrUser Object</param>
        public ReportTransactionBreakupDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }


        #endregion

       


        /// <summary>
        /// Returns one table, TblServiceTax, in the non-GST case and three tables in the GST case.
        /// On an exception it returns the DataSet as it stood, possibly empty, but not null.
        /// </summary>
        public DataSet GetDataForTranBreakup(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            DataSet lods = new DataSet();

            DbCommand loCmd = null;
            try
            {
                // Table names for LoadDataSet, set below to match the number of cursors added.
                String[] vTableMapping = null;
                //Create Command To Load The Data Set From Database
                if (vReportTransactionBreakupParamSC.ISGST)
                    loCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslservicetaxGST.sp_cdslallservicetaxquery");
                else
                    loCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslservicetaxnew.sp_cdslallservicetaxquery");

                //Build Sql For Fetch All Parameters
                currentDatabase.AddInParameter(loCmd, "infirmnumber", DbType.Int64, vReportTransactionBreakupParamSC.NFIRMNUMBER);
                // Dates are sent as "dd/MM/yyyy" strings, so the procedure relies on that format.
                // For example, 5 March 2024 becomes "05/03/2024". The format string has its culture
                // given as invariant, so the date separator is always a slash.
                currentDatabase.AddInParameter(loCmd, "icFromdate", DbType.String, vReportTransactionBreakupParamSC.DFROMDATE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(loCmd, "icTodate", DbType.String, vReportTransactionBreakupParamSC.DTODATE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)); 
                // A null or whitespace branch code is replaced by a run of blanks, so the
                // procedure always gets a non-empty branch string.
                currentDatabase.AddInParameter(loCmd, "icBranchcode", DbType.String, string.IsNullOrWhiteSpace(vReportTransactionBreakupParamSC.CBRANCHCODE) ? "          " : vReportTransactionBreakupParamSC.CBRANCHCODE);

                // inrate is added only for the GST procedure, and the non-GST command is built
                // without it.
                if (vReportTransactionBreakupParamSC.ISGST)
                    currentDatabase.AddInParameter(loCmd, "inrate", DbType.Double, vReportTransactionBreakupParamSC.NCDSLNEWRATE);

                // Cursors are added in the same order as the names in vTableMapping, and
                // LoadDataSet maps result sets to names by position. The first cursor goes to
                // TblServiceTax, the second to TblServiceAllTax and the third to
                // TblServiceAllTaxJoindre.
                DALDatabase.AddCursor(currentDatabase, loCmd, "cur_out_first_table");
                if (vReportTransactionBreakupParamSC.ISGST)
                {
                    DALDatabase.AddCursor(currentDatabase, loCmd, "cur_out_second_table");
                    DALDatabase.AddCursor(currentDatabase, loCmd, "cur_out_Third_table");
                    vTableMapping = new String[] { "TblServiceTax","TblServiceAllTax","TblServiceAllTaxJoindre" };
                }
                else
                {
                    vTableMapping = new String[] { "TblServiceTax" };
                }


                currentDatabase.LoadDataSet(loCmd, lods, vTableMapping);



            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                // Disposes the command whether or not the load succeeded.
                if (loCmd != null) loCmd.Dispose();
            }

            return lods;


        }


        /// <summary>
        /// Zoom by fee code. Besides returning the table, it sets CAPPLYTOALLHOLDERS on the passed
        /// parameter object: "C" for non-GST, or the procedure's ocallowmultipleaddchgs output for
        /// GST.
        /// </summary>
        public DataTable GetDataForTranBreakupZoom(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            DataSet lods = new DataSet();

            DbCommand loCmd = null;
            try
            {
                //Create Command To Load The Data Set From Database
                if (vReportTransactionBreakupParamSC.ISGST)
                    loCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslservicetaxgst.sp_cdslfeeservicetaxquery");
                else
                    loCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslservicetaxnew.sp_cdslfeeservicetaxquery");
                //Build Sql For Fetch All Parameters
                currentDatabase.AddInParameter(loCmd, "infirmnumber", DbType.Int64, vReportTransactionBreakupParamSC.NFIRMNUMBER);
                // These two dates are formatted with the current culture, so the slash in the
                // pattern becomes that culture's date separator. A culture using '-' produces a
                // dash-separated dd-MM-yyyy string.
                currentDatabase.AddInParameter(loCmd, "icFromdate", DbType.String, vReportTransactionBreakupParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(loCmd, "icTodate", DbType.String, vReportTransactionBreakupParamSC.DTODATE.ToString("dd/MM/yyyy"));
                // As in the first method, a blank branch code is sent as a run of spaces.
                // infeescode then selects the fee being zoomed into.
                currentDatabase.AddInParameter(loCmd, "icBranchcode", DbType.String, string.IsNullOrWhiteSpace(vReportTransactionBreakupParamSC.CBRANCHCODE) ? "          " : vReportTransactionBreakupParamSC.CBRANCHCODE);
                currentDatabase.AddInParameter(loCmd, "infeescode", DbType.Int64, vReportTransactionBreakupParamSC.NFEESCODE);
                if (vReportTransactionBreakupParamSC.ISGST)
                {
                    currentDatabase.AddInParameter(loCmd, "inrate", DbType.Double, vReportTransactionBreakupParamSC.NCDSLNEWRATE);
                    // A one-character output parameter, read back after the load.
                    currentDatabase.AddOutParameter(loCmd, "ocallowmultipleaddchgs", DbType.String, 1);
                }

                DALDatabase.AddCursor(currentDatabase, loCmd, "cur_out_first_table");
                // LoadDataSet runs the procedure, so output parameter values can only be read from
                // the command after this line.
                currentDatabase.LoadDataSet(loCmd, lods, "TblServiceTaxZoom");

                // Sets the default first so that the non-GST path, which has no output parameter,
                // still leaves a value. If an exception occurs before this line, the property
                // keeps whatever the caller had.
                vReportTransactionBreakupParamSC.CAPPLYTOALLHOLDERS = "C";
                if (vReportTransactionBreakupParamSC.ISGST)
                {
                    vReportTransactionBreakupParamSC.CAPPLYTOALLHOLDERS = Convert.ToString(DALDatabase.GetValue(currentDatabase, loCmd, "ocallowmultipleaddchgs"));
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (loCmd != null) loCmd.Dispose();
            }

            // If the load failed, no table by this name exists and the DataTableCollection indexer
            // returns null, so null signals an error here.
            return lods.Tables["TblServiceTaxZoom"];


        }

        /// <summary>
        /// Deepest level: one client, fee code and bill number, fetched through MISReports. A
        /// status that is not exactly OK after trimming, or a caught exception, returns null.
        /// </summary>
        public DataTable GetDataForTranBreakupSubZoom(ReportTransactionBreakupParam vReportTransactionBreakupParam)
        {
            string errMsg = string.Empty;

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                // A fresh MISReports is bound to the inherited connection, as in the other report
                // classes.
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataTable dtReturn = baseMISReports.GetDataForTranBreakupSubZoom(vReportTransactionBreakupParam.NFIRMNUMBER,
                                                                                       vReportTransactionBreakupParam.DFROMDATE,
                                                                                        vReportTransactionBreakupParam.DTODATE,
                                                                                        vReportTransactionBreakupParam.CFROMCLIENTID,
                                                                                        vReportTransactionBreakupParam.NFEESCODE,
                                                                                        vReportTransactionBreakupParam.CBillNo                                                         
                                                                                        , ref errMsg);




                if (errMsg.Trim() != "OK")
                {
                    return null;
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }





    }
}
