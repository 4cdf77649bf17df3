/*
 * Fetches ISIN pledge reports through MainReport. One query returns a list filtered by date range,
 * ISIN, branch, family range and sort order, and the other returns report data driven by
 * IsinPledgeReportSCParam. Both bind a new MainReport to the inherited connection and pass the
 * user's branch-login flag, Name and financial year. Both return null when the first two
 * characters of the status are not "OK", or after sending an exception to
 * DALException.SendException.
 */
using System;
using System.Data;
using TelraVio;
using Model.Reports.Main_Reports;
using Model.Authentication;

namespace DAL.Reports
{
    public sealed class IsinPledgeReportDAL : DALBase
    {
        public IsinPledgeReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// The dates, codes and sort order go to the library unchecked, so a from-date later than
        /// the to-date is not caught here.
        /// </summary>
        public DataTable GetListForIsinPledge(long vFirmnumber, DateTime vFromDate, DateTime vToDate,
                                                string vIsinCode, string vBranchCode, string vFromFamilyCode, string vToFamilyCode, int vSortOrder)
        {
            string lErrorMessage = "";
            DataTable dtGetListForIsinPledge = null;
            try
            {
                MainReport objMainReport = new MainReport(){ OraConnection = currentDatabase };
                // Passes CurrUserObj.Name where the holding DAL passes LoginName.
                dtGetListForIsinPledge = objMainReport.GetListForIsinPledge(
                        vFirmnumber, vFromDate, vToDate, vIsinCode, vBranchCode, vFromFamilyCode, vToFamilyCode, vSortOrder,
                        CurrUserObj.IsBranchLogin, CurrUserObj.Name, CurrUserObj.CFINANCIALYEAR, ref lErrorMessage);
                // A trimmed status shorter than two characters makes Substring throw, and the
                // catch below then returns null.
                if (lErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dtGetListForIsinPledge;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        public DataTable GetDataForIsinPledge(IsinPledgeReportSCParam vIsinPledgeReportSCParam)
        {
            string lErrorMessage = "";
            DataTable dtGetDataForIsinPledge = null;
            try
            {
                MainReport objMainReport = new MainReport(){ OraConnection = currentDatabase };
                // Only CFROMCODE is taken from the parameter object's code fields. The valuation
                // flag and market date come before the branch, group and family filters.
                dtGetDataForIsinPledge = objMainReport.GetDataForIsinPledge(vIsinPledgeReportSCParam.NFIRMNUMBER, vIsinPledgeReportSCParam.DFROMDATE, vIsinPledgeReportSCParam.DTODATE,
                                                                                vIsinPledgeReportSCParam.SHOWVALUATION, vIsinPledgeReportSCParam.DMARKETDATE, vIsinPledgeReportSCParam.CBRANCHCODE, vIsinPledgeReportSCParam.CGROUPCODE,
                                                                                vIsinPledgeReportSCParam.CFROMFAMILYCODE, vIsinPledgeReportSCParam.CTOFAMILYCODE, vIsinPledgeReportSCParam.CFROMCODE,
                                                                                CurrUserObj.IsBranchLogin, CurrUserObj.Name, CurrUserObj.CFINANCIALYEAR, ref lErrorMessage);
                if (lErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dtGetDataForIsinPledge;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }

}
