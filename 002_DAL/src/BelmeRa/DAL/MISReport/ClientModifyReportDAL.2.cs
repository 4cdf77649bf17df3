/*
 * Fetches client modification records through the MISReports helper, choosing between an
 * online-modification query and a general one. The helper runs on this DAL's database and reports
 * its outcome through a ref status string, which decides whether the table or null is returned.
 */
using System;
using System.Data;
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;

namespace BelmeRa.DAL.MISReport
{
    public sealed class ClientModifyReportDAL : DALBase
    {
        public ClientModifyReportDAL(Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj){ }
        /// <summary>
        /// Get Records for Client Modify Report
        /// </summary>
        /// <param name="vClientModifyReportParam">Client Modify Report Parameter</param>
        /// <returns>Client Modify Report Records</returns>
        public DataTable GetDataForModifyClient(ClientModifyReportParam vClientModifyReportParam)
        {
            string exceptions = string.Empty;
            DataTable dt = new DataTable();

            try
            {
                // The helper is given this DAL's currentDatabase as its connection before any
                // call.
                MISReports GetDataForModifyClient = new MISReports();
                GetDataForModifyClient.OraConnection = this.currentDatabase;
                // IsOnlineModify is compared to "Y" exactly; any other value, null included, takes
                // the general query, which adds entered-date and period options, the batch number
                // and the modify status.
                if (vClientModifyReportParam.IsOnlineModify == "Y")
                {
                    dt = GetDataForModifyClient.GetDataForOnlineModifyClient(vClientModifyReportParam.NFIRMNUMBER,
                      vClientModifyReportParam.DFROMDATE, vClientModifyReportParam.DTODATE, vClientModifyReportParam.CBRANCHCODE,
                      vClientModifyReportParam.CFROMFAMILYCODE, vClientModifyReportParam.CTOFAMILYCODE,
                      vClientModifyReportParam.CFROMCLIENTID, vClientModifyReportParam.CTOCLIENTID,
                      vClientModifyReportParam.IsBranchLogin, vClientModifyReportParam.UserName, vClientModifyReportParam.CFINANCIALYEAR,vClientModifyReportParam.cdateoption, ref exceptions, true);
                }
                else
                {
                    // A null NBATCHNO is sent as 0.
                    dt = GetDataForModifyClient.GetDataForModifyClient(vClientModifyReportParam.NFIRMNUMBER, vClientModifyReportParam.ISENTEREDDATES,
                    vClientModifyReportParam.DFROMDATE, vClientModifyReportParam.DTODATE, vClientModifyReportParam.ISPERIODDATE,
                    vClientModifyReportParam.DPERIODDATE, vClientModifyReportParam.NPERIODDAYS, vClientModifyReportParam.CBRANCHCODE,
                    vClientModifyReportParam.CFROMFAMILYCODE, vClientModifyReportParam.CTOFAMILYCODE,
                    vClientModifyReportParam.CFROMCLIENTID, vClientModifyReportParam.CTOCLIENTID,
                    vClientModifyReportParam.NBATCHNO == null ? 0 : vClientModifyReportParam.NBATCHNO, vClientModifyReportParam.CMODIFYSTATUS, vClientModifyReportParam.IsBranchLogin,
                    vClientModifyReportParam.UserName, vClientModifyReportParam.CFINANCIALYEAR, vClientModifyReportParam.cdateoption, ref exceptions, true);
                }

                // Only a status whose first two characters after trimming are "OK" returns the
                // table; a status shorter than two characters makes Substring throw, which is
                // caught below and also yields null.
                if (exceptions.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dt;

            }
            catch (Exception Ex)
            {
                // Errors go to DALException.SendException and the caller receives null, the same
                // result as a non-OK status.
                DALException.SendException(Ex);
                return null;
            }
        }
    }
}
