/*
 * Fetches pledge report data through MISReports in two forms: a list filtered by branch,
 * family-code range, date range and financial year, and a zoom for one pledgor BO ID. Both take a
 * valuation flag and a market date. Both return null unless the trimmed status begins with "OK",
 * and both return null when an exception is forwarded to DALException.SendException.
 */
using DAL;
using TelraVio;
using Model;
using Model.Authentication;
using Model.MISReports;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.MISReport
{
    public sealed class ReportPledgeDAL : DALBase
    {
        public ReportPledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetDataForPledge(ReportPledgeParamSC vReportPledgeParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                // The branch-login flag, user name and financial year come from the parameter
                // object, not from CurrUserObj as in the SMS and e-mail status reports, so the
                // caller must fill them in.
                DataTable data =  obj_MISReports.GetDataForPledge(vReportPledgeParamSC.NFIRMNUMBER, vReportPledgeParamSC.CBRANCHCODE, vReportPledgeParamSC.CFROMFAMILYCODE, vReportPledgeParamSC.CTOFAMILYCODE, vReportPledgeParamSC.DFROMDATE, vReportPledgeParamSC.DTODATE, vReportPledgeParamSC.SHOWVALUATION, vReportPledgeParamSC.DMARKETDATE, vReportPledgeParamSC.CFORMNAME, vReportPledgeParamSC.IsBranchLogin, vReportPledgeParamSC.UserName, vReportPledgeParamSC.CFINANCIALYEAR, ref sSTATE,true);

                // This is a prefix check on "OK". A status shorter than two characters throws in
                // Substring and is turned into null by the catch.
                if (sSTATE.Trim().Substring(0, 2) != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }

        public DataTable GetDataForPledgeZoom(ReportPledgeParamSC vReportPledgeParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                // The zoom leaves out the branch, family and financial-year filters and narrows by
                // CPLEDGORBOID alone within the dates.
                DataTable data =  obj_MISReports.GetDataForPledgeZoom(vReportPledgeParamSC.NFIRMNUMBER, vReportPledgeParamSC.CPLEDGORBOID, vReportPledgeParamSC.DFROMDATE, vReportPledgeParamSC.DTODATE, vReportPledgeParamSC.SHOWVALUATION, vReportPledgeParamSC.DMARKETDATE, ref sSTATE,true);

                if (sSTATE.Trim().Substring(0, 2) != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }

        }
    }
}
