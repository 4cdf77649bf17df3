/*
 * Loads the net worth report for one firm and date, passing the company net worth and allowed net
 * worth values from the parameter object to MISReports on the shared connection. The table is
 * returned only when the trimmed status starts with OK; otherwise, or after an exception, the
 * method returns null.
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
    public sealed class ReportNetworthDAL : DALBase
    {
        public ReportNetworthDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get Details For Network MIS report
        /// </summary>
        /// <param> Utilities.MISReports.ReportNetworthParamSC vReportNetworthParamSC </param>
        /// <returns> DataTable </returns>
        public DataTable GetDataForNetworth(ReportNetworthParamSC vReportNetworthParamSC)
        {
            string CErrMsg = "";
            try
            {
                TelraVio.MISReports MISReport = new TelraVio.MISReports();
                MISReport.OraConnection = currentDatabase;
                DataTable DtblNetworth = MISReport.GetDataForNetworth(vReportNetworthParamSC.NFIRMNUMBER, vReportNetworthParamSC.DFROMDATE, vReportNetworthParamSC.nCompanynetworth, vReportNetworthParamSC.nallownetworth, ref CErrMsg, false);
                // CErrMsg starts as an empty string, so if the call leaves it empty, Substring(0,
                // 2) throws and the catch block returns null.
                if (CErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DtblNetworth;
            }
            catch (Exception err)
            {
                DALException.SendException(err);
                return null;
            }
        }
    }
}
