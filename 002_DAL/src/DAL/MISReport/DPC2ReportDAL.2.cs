/*
 * Backs the DPC2 report with three lookups. GetDataForDPC2 forwards its model's full filter set to
 * the MISReports component, together with the user's branch-login flag and login name. That set
 * covers the date range, financial year, branch, group, family, client name and client id ranges,
 * the ALPHA, CODE and NONE switches with a UDS client list, customer status and sort order.
 * GetBoDPC2Single asks the component for DPC2 data on a single BO id. GetCutomerStatusData reads
 * the customer status list directly with SQL.
 */
using System;
using System.Data;
using System.Data.Common;

using TelraVio;
using MISReportModel = BelmeRa.Model.MISReports;
using ReportModel = BelmeRa.Model.Reports;

using BelmeRa.Model;

using BelmeRa.Model.Authentication;

namespace DAL.MISReport
{
    public sealed class DPC2ReportDAL : DALBase
    {
        public DPC2ReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// get DPC2ReportDAL
        /// </summary>
        /// <param name="vDPC2ReportParamSC">DPC2ReportParamSC</param>
        /// <returns>DataTable. </returns>
        public DataTable GetDataForDPC2(MISReportModel.DPC2ReportParamSC vDPC2ReportParamSC)
        {
            string cGeneratedReport = string.Empty;
            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                // REPORTOUTPUTTYPE is converted with ToString before the call. The financial year
                // here comes from the model, whereas GetBoDPC2Single takes it from the current
                // user.
                DataTable vDtbl = oReport.GetDataForDPC2(
                                vDPC2ReportParamSC.NFIRMNUMBER,
                                vDPC2ReportParamSC.DFROMDATE,
                                vDPC2ReportParamSC.DTODATE,
                                vDPC2ReportParamSC.FinancialYear,
                                vDPC2ReportParamSC.CBRANCHCODE,
                                vDPC2ReportParamSC.CGROUPCODE,
                                vDPC2ReportParamSC.CFROMFAMILYCODE,
                                vDPC2ReportParamSC.CTOFAMILYCODE,
                                vDPC2ReportParamSC.CFROMCLIENTNAME,
                                vDPC2ReportParamSC.CTOCLIENTNAME,
                                vDPC2ReportParamSC.ALPHA,
                                vDPC2ReportParamSC.CFROMCLIENTID,
                                vDPC2ReportParamSC.CTOCLIENTID,
                                vDPC2ReportParamSC.CODE,
                                vDPC2ReportParamSC.UDSClients,
                                vDPC2ReportParamSC.NONE,
                                vDPC2ReportParamSC.NCUSTOMERSTATUSCODE,
                                vDPC2ReportParamSC.NSORTORDER,
                                vDPC2ReportParamSC.REPORTOUTPUTTYPE.ToString(),
                                CurrUserObj.IsBranchLogin,
                                CurrUserObj.LoginName,
                                ref cGeneratedReport,
                                false);

                // check status
                if (cGeneratedReport.Trim() != "OK")
                {
                    // This check compares the whole trimmed status with OK, not just its first two
                    // characters as the other calls do. A status of OK passes, while OK done or
                    // any longer text returns null. An empty status returns null here without
                    // throwing.
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }


        
      
        /// <summary>
        /// get customer status list
        /// </summary>
        /// <returns>DataTable. </returns>
        public DataTable GetCutomerStatusData()
        {
            DataSet vDataSetTemp = null;
            DbCommand cmdSelect = null;
            string cSqlString = string.Empty;
            try
            {
                // distinct collapses repeated rows into one per status name and code pair. No
                // ORDER BY is applied, so rows arrive in whatever order the database returns.
                cSqlString = "select distinct TBLCDSLCUSTSTATUS.ccustomerstatus, TBLCDSLCUSTSTATUS.ncustomerstatuscode from TBLCDSLCUSTSTATUS";


                cmdSelect = currentDatabase.GetSqlStringCommand(cSqlString);
                // ExecuteDataSet buffers the whole result. Tables[0] below is the result set of
                // this single select.
                vDataSetTemp = currentDatabase.ExecuteDataSet(cmdSelect);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown; null is returned to the caller.
                DALException.SendException(ex);
                return null;
            }
            finally
            {
                if (cmdSelect != null) cmdSelect.Dispose();
            }
            // Only reached after a successful query.
            return vDataSetTemp.Tables[0];
        }


        /// <summary>
        /// The parameter order differs from the wrapped call. The BO id comes first here but third
        /// in the component call, after the firm number and the user's financial year.
        /// </summary>
        public DataTable GetBoDPC2Single(string vBoid, int vFirmnumber)
        {
            string cGeneratedReport = string.Empty;
            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                DataTable vDtbl = oReport.GetBoDPC2Single(vFirmnumber, CurrUserObj.CFINANCIALYEAR, vBoid, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, ref cGeneratedReport, false);

                // check status
                if (cGeneratedReport.Trim().Substring(0, 2) != "OK")
                {
                    // As in most methods here, a status starting with OK releases the table. The
                    // branch-login flag and login name come from the session.
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        
    }
}
