/*
 * Fetches the extra-charges bifurcation report from the MISReports library. It filters by firm,
 * date range, branch, from-family code, from-client id and the bill-number option taken from the
 * parameter object.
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
    public sealed class ExtraChargesBifurcationReportDAL : DALBase
    {
        #region Constructor
        public ExtraChargesBifurcationReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region GetDataForExtrachg
        /// <summary>
        ///  GetDataForExtrachg
        /// </summary>
        public DataTable GetDataForExtrachg(ExtraChargesBifurcationReportParamSC vExtraChargesBifurcationReportParamSC)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;
                // Branch-login flag, financial year and login name come from CurrUserObj, not from
                // the parameter object. IsBranchLogin maps to true only when it is exactly Y.
                DataTable vDataTable = vMISReports.GetDataForExtrachg(vExtraChargesBifurcationReportParamSC.NFIRMNUMBER, vExtraChargesBifurcationReportParamSC.DFROMDATE, vExtraChargesBifurcationReportParamSC.DTODATE, vExtraChargesBifurcationReportParamSC.CBRANCHCODE, vExtraChargesBifurcationReportParamSC.CFROMFAMILYCODE, vExtraChargesBifurcationReportParamSC.CFROMCLIENTID, vExtraChargesBifurcationReportParamSC.CHKBLLNUMBER, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vErrMsg, true);

                // Returns the table when the trimmed message begins with OK, and null otherwise.
                // An exception is sent to DALException and also gives null.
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
