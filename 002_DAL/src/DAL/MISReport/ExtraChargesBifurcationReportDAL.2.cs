/*
 * Returns the extra-charges bifurcation table for a firm and date range. The parameter model can
 * narrow it by branch, family code, client id and a bill-number switch. The MISReports component
 * also receives the session's branch-login state as a bool, its financial year and its login name.
 * It reports success through a status string whose first two characters must be OK for the table
 * to be returned.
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
   public sealed class ExtraChargesBifurcationReportDAL: DALBase
    {
       public ExtraChargesBifurcationReportDAL(UserSC vCurrUserObj)
           : base(vCurrUserObj)
       {
       }

        /// <summary>
        /// get ExtraChargesBifurcationReport DAL
        /// </summary>
        /// <param name="vExtraChargesBifurcationReportParamSC">ExtraChargesBifurcationReportParamSC</param>
       /// <returns>DataTable. </returns>
        public DataTable GetDataForExtrachg(MISReportModel.ExtraChargesBifurcationReportParamSC vExtraChargesBifurcationReportParamSC)
        {
            string cGeneratedReport = string.Empty;
            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;                
                // Only the lower family code and client id fields are passed, with no upper
                // bounds. IsBranchLogin maps to true only for "Y", and the financial year comes
                // from CurrUserObj rather than the model.
                DataTable vDtbl = oReport.GetDataForExtrachg(vExtraChargesBifurcationReportParamSC.NFIRMNUMBER,
                                vExtraChargesBifurcationReportParamSC.DFROMDATE,
                                vExtraChargesBifurcationReportParamSC.DTODATE,
                                vExtraChargesBifurcationReportParamSC.CBRANCHCODE,
                                vExtraChargesBifurcationReportParamSC.CFROMFAMILYCODE,
                                vExtraChargesBifurcationReportParamSC.CFROMCLIENTID,
                                vExtraChargesBifurcationReportParamSC.CHKBLLNUMBER,
                                (CurrUserObj.IsBranchLogin == "Y" ? true : false),
                                CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref cGeneratedReport, true);
                // check status
                if (cGeneratedReport.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vDtbl;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and turned into null, the same value a non-OK status
                // produces.
                DALException.SendException(ex);
                return null;
            }
        }
        
    }
}
