/*
 * Fetches ageing lists of pending requests for three request kinds, Destat, Remat and Restat, each
 * through its own MISReports method. All three send the same inputs from
 * ReportAgeingAnalysisParamSC: firm, from date, status, pending days, the cExcel flag, and the
 * branch-login flag, user name and financial year. Each returns the table only when the helper's
 * status starts with "OK", and null on any other status or on an exception, so callers must check
 * for null.
 */
using System;
using System.Collections.Generic;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.MISReports;
using TelraVio;
using System.Data;
using DAL;
using BelmeRa.Model;


namespace BelmeRa.DAL.MISReport
{
    public sealed class ReportAgeingAnalysisDAL : DALBase
    {
        public ReportAgeingAnalysisDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Get Data For Destat Ageing Analysis List
        /// </summary>
        /// <param name="vReportData">Return Report Analysis Parameters</param>
        /// <returns>Ageing Analysis Variables</returns>
        public DataTable GetDataForDestatAgeingAnalysisList(ReportAgeingAnalysisParamSC vReportData)
        {
            string exceptions = string.Empty;

            try
            {
                MISReports getPending = new MISReports();
                // Each method builds a fresh helper and points it at this DAL's currentDatabase
                // before calling it.
                getPending.OraConnection = this.currentDatabase;
                DataTable dt = getPending.GetDataForMainDeStatList(vReportData.NFIRMNUMBER, vReportData.DFROMDATE,
                    vReportData.cStatus, vReportData.nPendingdays, vReportData.cExcel, vReportData.IsBranchLogin,
                    vReportData.UserName, vReportData.CFINANCIALYEAR,ref exceptions, true);

                // The status is trimmed and only its first two characters are compared, so "OK"
                // followed by any text passes; a status under two characters throws and is handled
                // by the catch.
                if (exceptions.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dt;

            }
            catch (Exception Ex)
            {
                // The exception goes to DALException.SendException, and null is returned.
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        ///  Ageing Analysis Variables
        /// </summary>
        /// <param name="vReportData">Return Report Analysis Parameters</param>
        /// <returns>Ageing Analysis Variables</returns>
        public DataTable GetDataForRematAgeingAnalysisList(ReportAgeingAnalysisParamSC vReportData)
        {
            string exceptions = string.Empty;

            try
            {
                MISReports getPending = new MISReports();
                getPending.OraConnection = this.currentDatabase;
                // Same call shape as the Destat list, made against GetDataForMainRematList.
                DataTable dt = getPending.GetDataForMainRematList(vReportData.NFIRMNUMBER, vReportData.DFROMDATE,
                    vReportData.cStatus, vReportData.nPendingdays, vReportData.cExcel,vReportData.IsBranchLogin,
                    vReportData.UserName,vReportData.CFINANCIALYEAR,ref exceptions, true);

                // Same prefix check as above; a non-OK status returns null.
                if (exceptions.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dt;

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        /// <summary>
        /// Ageing Analysis Variables
        /// </summary>
        /// <param name="vReportData">Return Report Analysis Parameters</param>
        /// <returns>Ageing Analysis Variables</returns>
        public DataTable GetDataForRestatAgeingAnalysisList(ReportAgeingAnalysisParamSC vReportData)
        {
            string exceptions = string.Empty;

            try
            {
                MISReports getPending = new MISReports();
                getPending.OraConnection = this.currentDatabase;
                // Only the helper method differs from the two lists above.
                DataTable dt = getPending.GetDataForMainRestatList(vReportData.NFIRMNUMBER, vReportData.DFROMDATE, 
                    vReportData.cStatus, vReportData.nPendingdays, vReportData.cExcel,vReportData.IsBranchLogin,
                    vReportData.UserName,vReportData.CFINANCIALYEAR, ref exceptions, true);

                if (exceptions.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dt;

            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }
    }
}
