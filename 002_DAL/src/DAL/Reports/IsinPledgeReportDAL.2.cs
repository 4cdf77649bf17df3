/*
 * Provides the ISIN pledge report. One method returns a listing for an ISIN over a date range with
 * branch and family bounds and a sort order. The other returns report data built from an
 * IsinPledgeReportSCParam. Both run on a TelraVio MainReport bound to the inherited connection.
 * Results come back only when the trimmed error text starts with "OK"; otherwise, or after an
 * exception passed to DALException.SendException, null is returned.
 */
using System;
using BelmeRa.Model.Authentication;
using System.Data;
using BelmeRa.Model.Reports.Main_Reports;

namespace DAL.Reports
{
    public sealed class IsinPledgeReportDAL : DALBase
    {
        public IsinPledgeReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
       
        public DataTable GetListForIsinPledge(long vFirmnumber, DateTime vFromDate, DateTime vToDate, string vIsinCode, string vBranchCode, string vFromFamilyCode, string vToFamilyCode, int vSortOrder)
        {
            string vErrMessage = "";
            DataTable vdtbl_ReturnValue = null;
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                // The user is identified here by CurrUserObj.Name, whereas the other report calls
                // in these DALs pass LoginName. Both pledge calls pass true as the final argument.
                vdtbl_ReturnValue = vMainReport.GetListForIsinPledge(vFirmnumber, vFromDate, vToDate, vIsinCode, vBranchCode, vFromFamilyCode, vToFamilyCode, vSortOrder, CurrUserObj.IsBranchLogin, CurrUserObj.Name, CurrUserObj.CFINANCIALYEAR,ref vErrMessage, true);
                if (vErrMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vdtbl_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }


        }

        /// <summary>
        /// Besides the date range, valuation flag and market date, this forwards branch, group and
        /// family range filters plus CFROMCODE. Unlike the listing call, it takes no to-code and no
        /// sort order.
        /// </summary>
        public DataTable GetDataForIsinPledge(IsinPledgeReportSCParam vIsinPledgeReportSCParam)
        {
            string vErrMessage = "";
            DataTable vdtbl_ReturnValue = null;
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                vdtbl_ReturnValue = vMainReport.GetDataForIsinPledge(vIsinPledgeReportSCParam.NFIRMNUMBER, vIsinPledgeReportSCParam.DFROMDATE, vIsinPledgeReportSCParam.DTODATE, vIsinPledgeReportSCParam.SHOWVALUATION, vIsinPledgeReportSCParam.DMARKETDATE, vIsinPledgeReportSCParam.CBRANCHCODE, vIsinPledgeReportSCParam.CGROUPCODE, vIsinPledgeReportSCParam.CFROMFAMILYCODE, vIsinPledgeReportSCParam.CTOFAMILYCODE, vIsinPledgeReportSCParam.CFROMCODE, CurrUserObj.IsBranchLogin, CurrUserObj.Name, CurrUserObj.CFINANCIALYEAR, ref vErrMessage, true);
                if (vErrMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vdtbl_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }
    }
}
