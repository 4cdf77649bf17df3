/*
 * Provides the pledge report summary and its zoom for a single pledgor or beneficial owner id.
 * Both calls go through a new MISReports bound to currentDatabase and pass the valuation switch
 * and market date. A result is returned only if the trimmed status begins with OK; in any other
 * case, or after an exception, it is null.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;


namespace DAL.MISReport
{
    public sealed class ReportPledgeDAL : DALBase
    {
        public ReportPledgeDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get Details For Pledge MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportPledgeParamSC vReportPledgeParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForPledge(ReportPledgeParamSC vReportPledgeParamSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                // Branch login, user name and financial year are read from the parameter object,
                // not from CurrUserObj. The caller must therefore fill them in before this call.
                DataTable DtblPledge = MISReport.GetDataForPledge(vReportPledgeParamSC.NFIRMNUMBER, vReportPledgeParamSC.CBRANCHCODE, vReportPledgeParamSC.CFROMFAMILYCODE, vReportPledgeParamSC.CTOFAMILYCODE, vReportPledgeParamSC.DFROMDATE, vReportPledgeParamSC.DTODATE, vReportPledgeParamSC.SHOWVALUATION, vReportPledgeParamSC.DMARKETDATE, vReportPledgeParamSC.CFORMNAME, vReportPledgeParamSC.IsBranchLogin, vReportPledgeParamSC.UserName, vReportPledgeParamSC.CFINANCIALYEAR, ref CErrMsg, true);
                if (CErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblPledge;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }

        /// <summary>
        /// The zoom drops branch, family range, form name and user values, and instead takes the
        /// single pledgor or beneficial owner id together with the same dates, valuation switch and
        /// market date.
        /// </summary>
        public DataTable GetDataForPledgeZoom(ReportPledgeParamSC vReportPledgeParamSC)
        {
            string CErrMsg = string.Empty;
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                DataTable DtblPledge = MISReport.GetDataForPledgeZoom(vReportPledgeParamSC.NFIRMNUMBER, vReportPledgeParamSC.CPLEDGORBOID, vReportPledgeParamSC.DFROMDATE, vReportPledgeParamSC.DTODATE, vReportPledgeParamSC.SHOWVALUATION, vReportPledgeParamSC.DMARKETDATE, ref CErrMsg, true);
                // Same OK-prefix test as the summary.
                if (CErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblPledge;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }
    }
}
