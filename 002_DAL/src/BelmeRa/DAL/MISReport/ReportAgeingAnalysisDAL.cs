/*
 * Produces three ageing-analysis lists, named Destat, Remat and Restat, from the MISReports
 * library. The three methods differ only in the library method they call. Each takes the same
 * ReportAgeingAnalysisParamSC, points a new MISReports at this DAL's database, and passes firm
 * number as long plus from date, status, pending days, the cExcel option, branch-login flag, user
 * name and financial year. Each returns the table only when the trimmed message starts with OK,
 * and null on any other message or after an exception. A change to that status check therefore has
 * to be made in all three.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;

using BelmeRa.DAL;
using BelmeRa.DAL.MISReport;
namespace BelmeRa.DAL.MISReport
{

    public sealed class ReportAgeingAnalysisDAL : global::DAL.DALBase
    {
        #region "Private Members"

        #endregion

        #region "Constructors"

        public ReportAgeingAnalysisDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Private Methods"

        #endregion

        #region "Public Methods"

        #region "GetDataForDestatAgeingAnalysisList"
        /// <summary>
        /// Calls GetDataForMainDeStatList.
        /// </summary>
        public DataTable GetDataForDestatAgeingAnalysisList(ReportAgeingAnalysisParamSC vReportData)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                // Branch login and user name come from the parameter object here, not from
                // CurrUserObj as in some other reports.
                DataTable vDataTable = vMISReports.GetDataForMainDeStatList((long)vReportData.NFIRMNUMBER, vReportData.DFROMDATE, vReportData.cStatus, vReportData.nPendingdays, vReportData.cExcel, vReportData.IsBranchLogin, vReportData.UserName, vReportData.CFINANCIALYEAR, ref vErrMsg, true);
                // This is a two-character check, so OK followed by any text is treated as success.
                if (vErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDataTable;
                }
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }
        #endregion
        #region "GetDataForRematAgeingAnalysisList"
        /// <summary>
        /// Same contract as the Destat list, but calls GetDataForMainRematList.
        /// </summary>
        public DataTable GetDataForRematAgeingAnalysisList(ReportAgeingAnalysisParamSC vReportData)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                DataTable vDataTable = vMISReports.GetDataForMainRematList((long)vReportData.NFIRMNUMBER, vReportData.DFROMDATE, vReportData.cStatus, vReportData.nPendingdays, vReportData.cExcel, vReportData.IsBranchLogin, vReportData.UserName, vReportData.CFINANCIALYEAR, ref vErrMsg, true);
                if (vErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDataTable;
                }
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
                return null;
            }

        }
        #endregion
        #region "GetDataForRestatAgeingAnalysisList"
        /// <summary>
        /// Same contract again, calling GetDataForMainRestatList with identical arguments.
        /// </summary>
        public DataTable GetDataForRestatAgeingAnalysisList(ReportAgeingAnalysisParamSC vReportData)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                DataTable vDataTable = vMISReports.GetDataForMainRestatList((long)vReportData.NFIRMNUMBER, vReportData.DFROMDATE, vReportData.cStatus, vReportData.nPendingdays, vReportData.cExcel, vReportData.IsBranchLogin, vReportData.UserName, vReportData.CFINANCIALYEAR, ref vErrMsg, true);
                if (vErrMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDataTable;
                }
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
                return null;
            }

        }
        #endregion
        #endregion
    }
}
