/*
 * Fetches obligation bill data through MainReport. Each method creates a new instance and points
 * it at this object's database via OraConnection. Dates are passed as dd/MM/yyyy strings, and each
 * fetch reports back through a ref message; any message whose trimmed text does not begin with OK
 * makes the method return null. Clearing bills instead calls a stored procedure, whose return
 * message is read with DALDatabase.GetResult. Every method passes exceptions to
 * DALException.SendException.
 */
using System;
using System.Data;
using Model.Reports.Main_Reports;
using DAL;
using TelraVio;
using System.Data.Common;

namespace BelmeRa.DAL.Reports.Main_Reports
{
    /// <summary>
    /// DAL for Obligation Report
    /// </summary>
    public sealed class ObligationReportDAL : DALBase
    {
        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ObligationReportDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        /// <summary>
        /// Get the Obligation Bill Client Details.
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vUserName"></param>
        /// <param name="vFinancialYear"></param>
        /// <param name="vIsBranchLogin"></param>
        /// <returns></returns>
        public DataTable GetObligationBillClientDetails(int vFirmNumber, string vUserName, string vFinancialYear, string vIsBranchLogin)
        {
            DataTable dt = null;
            string vErrorMessage = string.Empty;
            MainReport objMainReport = null;

            try
            {
                objMainReport = new MainReport();
                objMainReport.OraConnection = currentDatabase;

                // vIsBranchLogin and vUserName are passed through as given. The last argument is
                // true here and in every MainReport call in this class.
                dt = objMainReport.GetObligationbillClList(vFirmNumber, vUserName, vFinancialYear, vIsBranchLogin, ref vErrorMessage, true);

                // If the trimmed message is shorter than two characters, including the empty
                // message it starts as, Substring throws ArgumentOutOfRangeException and the catch
                // block handles it.
                if (vErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            return dt;
        }

        /// <summary>
        /// Get the Obligation Report Details.
        /// </summary>
        /// <param name="vObligationBillParamSC"></param>
        /// <param name="vLoginName"></param>
        /// <param name="vFinancialYear"></param>
        /// <param name="vIsBranchLogin"></param>
        /// <returns></returns>
        public DataTable GetObligationReportDetails(ObligationBillParamSC vObligationBillParamSC, string vLoginName, string vFinancialYear, string vIsBranchLogin)
        {
            DataTable dt = null;
            string vErrorMessage = string.Empty;
            MainReport objObligationBill = null;

            try
            {
                objObligationBill = new MainReport();
                objObligationBill.OraConnection = currentDatabase;

                // The client id goes as given and may be blank. Login name, year and branch flag
                // come from the caller rather than from CurrUserObj.
                dt = objObligationBill.GetObligationbillMain(vObligationBillParamSC.NFIRMNUMBER, vObligationBillParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vObligationBillParamSC.DTODATE.ToString("dd/MM/yyyy"), vObligationBillParamSC.CCLIENTBOID, vLoginName, vFinancialYear, vIsBranchLogin, ref vErrorMessage, true);

                if (vErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            return dt;
        }

        /// <summary>
        /// Delete Obligation Report Details if Same Day Closed
        /// </summary>
        /// <param name="vObligationBillParamSC"></param>
        /// <returns></returns>
        public string DeleteObligationReportDetails(ObligationBillParamSC vObligationBillParamSC)
        {
            string sMessage = string.Empty;
            DbCommand dbCmd = null;

            try
            {
                // SetResult is called before the in-parameters are added, and GetResult reads the
                // procedure's outcome after execution.
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewslbo.sp_DeleteObligatoryBill");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "Infirmnumber", DbType.Int32, vObligationBillParamSC.NFIRMNUMBER);
                // Icuact is always sent as U here.
                currentDatabase.AddInParameter(dbCmd, "Icuact", DbType.String, "U");
                // A blank client id is sent as a single space because Oracle reads an empty string
                // as NULL, so the procedure always receives a non-null value.
                currentDatabase.AddInParameter(dbCmd, "icclientid", DbType.String, string.IsNullOrWhiteSpace(vObligationBillParamSC.CCLIENTBOID)
                                                                                    ? " " : vObligationBillParamSC.CCLIENTBOID);
                // Both dates go as dd/MM/yyyy text, not as DbType.Date.
                currentDatabase.AddInParameter(dbCmd, "idbilldatefrom", DbType.String, vObligationBillParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "idbilldateto", DbType.String, vObligationBillParamSC.DTODATE.ToString("dd/MM/yyyy"));

                currentDatabase.ExecuteNonQuery(dbCmd);

                //Check for Procedure level return Code and Message
                sMessage = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }

            // Stays empty when an exception was handled before GetResult ran.
            return sMessage;
        }

        /// <summary>
        /// Get the Obligation Report Zoom Details.
        /// </summary>
        /// <param name="vObligationBillReportSC"></param>
        /// <param name="vObligationBillParamSC"></param>
        /// <returns></returns>
        public DataTable GetObligationReportZoomDetails(ObligationBillReportSC vObligationBillReportSC, ObligationBillParamSC vObligationBillParamSC)
        {
            DataTable dt = null;
            string vErrorMessage = string.Empty;
            MainReport objObligationBill = null;

            try
            {
                objObligationBill = new MainReport();
                objObligationBill.OraConnection = currentDatabase;

                // The client comes from the selected report row (vObligationBillReportSC), while
                // firm and period come from the search parameters.
                dt = objObligationBill.GetObligationbillZoom(vObligationBillParamSC.NFIRMNUMBER, vObligationBillParamSC.DFROMDATE.ToString("dd/MM/yyyy"), vObligationBillParamSC.DTODATE.ToString("dd/MM/yyyy"),
                                                       vObligationBillReportSC.CCLIENTBOID, ref vErrorMessage, true);

                if (vErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            return dt;
        }

        /// <summary>
        /// Method for Get the Obligation Bill Print Report
        /// </summary>
        /// <param name="vObligationBillParamSC"></param>
        /// <returns></returns>
        public DataSet GetObligationBillPrintReport(ObligationBillParamSC vObligationBillParamSC)
        {
            DataSet ds = null;
            string vErrorMessage = string.Empty;
            MainReport objObligationBill = null;

            try
            {
                objObligationBill = new MainReport();
                objObligationBill.OraConnection = currentDatabase;

                // Unlike the other calls, this one takes the financial year from the parameter
                // object's CFINANCIALYEAR, and it returns the whole DataSet rather than one table.
                ds = objObligationBill.GetObligationBillData(vObligationBillParamSC.NFIRMNUMBER, vObligationBillParamSC.DFROMDATE.ToString("dd/MM/yyyy"),
                                                                       vObligationBillParamSC.DTODATE.ToString("dd/MM/yyyy"), vObligationBillParamSC.CCLIENTBOID,
                                                                       vObligationBillParamSC.CFINANCIALYEAR, ref vErrorMessage, true);

                if (vErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            return ds;
        }
    }

}
