/*
 * Fetches client-modification report rows through the shared TelraVio.MISReports library,
 * pointed at this DAL's database. The single method copies every filter from
 * ClientModifyReportParam into the library call. Before returning the table, it checks the status
 * text the library writes back through a ref string.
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
using BelmeRa.DAL.MISReport;
namespace BelmeRa.DAL.MISReport
{

    public sealed class ClientModifyReportDAL : global::DAL.DALBase
    {
        #region "Private Members"

        #endregion

        #region "Constructors"

        public ClientModifyReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region "Private Methods"

        #endregion

        #region "Public Methods"

        #region "GetDataForModifyClient"
        /// <summary>
        /// Returns the table only when the library's message begins with OK. Any other message, or
        /// an exception passed to SendException, yields null.
        /// </summary>
        public DataTable GetDataForModifyClient(ClientModifyReportParam vClientModifyReportParam)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                // A null NBATCHNO is replaced by 0 before the call; vErrMsg starts empty and is
                // filled in by the library.
                DataTable vDataTable = vMISReports.GetDataForModifyClient(vClientModifyReportParam.NFIRMNUMBER, vClientModifyReportParam.ISENTEREDDATES, vClientModifyReportParam.DFROMDATE, vClientModifyReportParam.DTODATE, vClientModifyReportParam.ISPERIODDATE, vClientModifyReportParam.DPERIODDATE, vClientModifyReportParam.NPERIODDAYS, vClientModifyReportParam.CBRANCHCODE, vClientModifyReportParam.CFROMFAMILYCODE, vClientModifyReportParam.CTOFAMILYCODE, vClientModifyReportParam.CFROMCLIENTID, vClientModifyReportParam.CTOCLIENTID, vClientModifyReportParam.NBATCHNO == null ? 0 : vClientModifyReportParam.NBATCHNO, vClientModifyReportParam.CMODIFYSTATUS, vClientModifyReportParam.IsBranchLogin, vClientModifyReportParam.UserName, vClientModifyReportParam.CFINANCIALYEAR, vClientModifyReportParam.cdateoption, ref vErrMsg, true);
                // Only the first two characters after trimming are compared, so a message such as
                // OK followed by extra text still counts as success.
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
