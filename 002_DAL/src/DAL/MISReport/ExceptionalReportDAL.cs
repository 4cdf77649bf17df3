/*
 * Fetches two exception-style reports from the MISReports library against this DAL's database.
 * GetDataForExceptionalreport forwards the screen's filters, account-open date, option flags and
 * exceed amount, but takes branch login and login name from the current user rather than from the
 * parameter object. GetDataForSuspendedIsinHoldreport needs only firm, date and client BO id. Both
 * return the table when the library's message starts with OK, and null on any other message or
 * after an exception is sent to DALException.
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
using BelmeRaAccess;
namespace DAL.MISReport
{
    public sealed class ExceptionalReportDAL : DALBase
    {
        #region Constructor
        public ExceptionalReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region GetDataForExceptionalreport
        /// <summary>
        ///  GetDataForExceptionalreport
        /// </summary>
        public DataTable GetDataForExceptionalreport(ExceptionalReportParamSC vExceptionalReportParamSC)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                // CurrUserObj.IsBranchLogin is a string, and only the exact value Y becomes true;
                // y, N or null all give false.
                DataTable vDataTable = vMISReports.GetDataForExceptionalreport(vExceptionalReportParamSC.NFIRMNUMBER, vExceptionalReportParamSC.CFINANCIALYEAR, vExceptionalReportParamSC.DFROMDATE, vExceptionalReportParamSC.DTODATE, vExceptionalReportParamSC.CBRANCHCODE, vExceptionalReportParamSC.CFROMFAMILYCODE, vExceptionalReportParamSC.CTOFAMILYCODE, vExceptionalReportParamSC.CGROUPCODE, vExceptionalReportParamSC.dAcopendate, vExceptionalReportParamSC.coption, vExceptionalReportParamSC.IsActiveClient, vExceptionalReportParamSC.IsClientAddress, vExceptionalReportParamSC.nExceedAmount, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.LoginName, ref vErrMsg, true);

                // Only the first two characters are checked, so OK followed by trailing text
                // counts as success.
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
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion

        #region GetDataForSuspendedIsinHoldreport
        /// <summary>
        ///  GetDataForSuspendedIsinHoldreport
        /// </summary>
        public DataTable GetDataForSuspendedIsinHoldreport(long vFirmnumber, DateTime vFromdate, string vClientboid)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                // vClientboid is passed as given; any filtering on it happens inside the library
                // call.
                DataTable vDataTable = vMISReports.GetDataForSuspendedIsinHoldreport(vFirmnumber, vFromdate, vClientboid, ref vErrMsg, true);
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
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion
    }
}
