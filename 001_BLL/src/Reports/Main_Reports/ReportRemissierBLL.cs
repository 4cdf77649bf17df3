/*
 * Builds sub-broker charge reports. These are a breakup of DP and sub-DP charges per transaction,
 * a refund summary per client, and a more detailed refund listing that also takes a client id. The
 * window type in the parameters decides both which ReportRemissierDAL query runs and which mapper
 * converts the rows, and the two tests use the same condition. Each public method passes an empty
 * or null table to DAL.DALException.SendMessage. It then places one typed list in a ListContainer
 * and returns it serialised by BLLCompressor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BLL;
using DAL.Reports;

namespace BLL.Reports.Main_Reports
{
    public sealed class ReportRemissierBLL
    {
        /// <summary>
        /// This user is passed to every ReportRemissierDAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ReportRemissierBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Serves two screens. When _WindowType is the breakup report (ReportRemissierBreakUp), the breakup
        /// query and mapper are used. Any other value, not only the refund screen's, takes the
        /// refund path.
        /// </summary>
        public ServiceResponse GetDataforRemissierBreakupReport(ReportRemissierParamSC vReportRemissierParamSC)
        {
            ServiceResponse srReportReturn = new ServiceResponse();
            DataTable dtblReport = null;
            ListContainer LstCont = new ListContainer();

            List<ReportRemissierBreakUpSC> lstRemBreakSC = null;
            List<ReportRemissierRefundSC> lstRemRefundSC = null;

            // The breakup query receives the whole parameter object, while the refund query
            // receives only the firm, the date range and CFROMCODE, so other filters on the object
            // do not reach it.
            if (vReportRemissierParamSC._WindowType == WindowType.ReportRemissierBreakUp)
                dtblReport = new ReportRemissierDAL(CurrUserObj).GetDataforRemissierBreakupReport(vReportRemissierParamSC);
            else dtblReport = new ReportRemissierDAL(CurrUserObj).GetDataforRemissierRefund(vReportRemissierParamSC.NFIRMNUMBER, vReportRemissierParamSC.DFROMDATE,
                    vReportRemissierParamSC.DTODATE, vReportRemissierParamSC.CFROMCODE);

            if (dtblReport == null || dtblReport.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            // This test repeats the one above; both must keep the same condition, or rows from one
            // query would be mapped with the other query's column layout.
            if (vReportRemissierParamSC._WindowType == WindowType.ReportRemissierBreakUp)
            {
                lstRemBreakSC = FillReportRemissierBreakSC(dtblReport);
                LstCont.Add(lstRemBreakSC);
            }
            else
            {
                lstRemRefundSC = FillRemissierRefundSC(dtblReport);
                LstCont.Add(lstRemRefundSC);
            }

            srReportReturn = BLLCompressor.Serialize(ref LstCont);
            return srReportReturn;
        }

        /// <summary>
        /// Works like the refund path, but CFROMCLIENTID is passed as well. The rows carry date,
        /// ISIN, description, quantity, rate and charges instead of per-category totals.
        /// </summary>
        public ServiceResponse GetDataforRemissierRefundZoomReport(ReportRemissierParamSC vReportRemissierParamSC)
        {
            ServiceResponse srReportReturn = new ServiceResponse();
            DataTable dtblReport = null;
            ListContainer LstCont = new ListContainer();

            List<ReportRemissierRefundZoomSC> lstRemRefundSC = null;

            dtblReport = new ReportRemissierDAL(CurrUserObj).GetDataforRemissierRefundZoom(vReportRemissierParamSC.NFIRMNUMBER, vReportRemissierParamSC.DFROMDATE,
                    vReportRemissierParamSC.DTODATE, vReportRemissierParamSC.CFROMCODE, vReportRemissierParamSC.CFROMCLIENTID);

            if (dtblReport == null || dtblReport.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            lstRemRefundSC = FillRemissierRefundZoomSC(dtblReport);
            LstCont.Add(lstRemRefundSC);

            srReportReturn = BLLCompressor.Serialize(ref LstCont);
            return srReportReturn;
        }

        /// <summary>
        /// Rate and charge columns are read as plain doubles here, whereas both refund mappers read
        /// their amounts with GetNullableDouble.
        /// </summary>
        private List<ReportRemissierBreakUpSC> FillReportRemissierBreakSC(DataTable vDataTable)
        {
            List<ReportRemissierBreakUpSC> lstReports = null;

            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                lstReports = (from dr in vDataTable.Rows.Cast<DataRow>()
                              select new ReportRemissierBreakUpSC()
                              {
                                  NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                  DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                  CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                  CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                  CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                  CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                  CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                                  CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                  CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                  NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                  NCDSLRATEAPPLICABLE = BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE"),
                                  NDPCHARGES = BLLConverter.GetDouble(dr, "NDPCHARGES"),
                                  NSUBDPCHARGES = BLLConverter.GetDouble(dr, "NSUBDPCHARGES")
                              }).ToList<ReportRemissierBreakUpSC>();
                return lstReports;
            }
        }

        /// <summary>
        /// Each charge column from NONMARKET to NAMC is read with GetNullableDouble. The client is
        /// described by CBRANCHNAME and CFAMILYNAME, while the breakup report carries CBRANCHCODE
        /// and CFAMILYCODE.
        /// </summary>
        private List<ReportRemissierRefundSC> FillRemissierRefundSC(DataTable vDataTable)
        {
            List<ReportRemissierRefundSC> lstReports = null;

            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                lstReports = (from dr in vDataTable.Rows.Cast<DataRow>()
                              select new ReportRemissierRefundSC()
                              {
                                  NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                  CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                  CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                  CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                  CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                  CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                                  NONMARKET = BLLConverter.GetNullableDouble(dr, "NONMARKET"),
                                  NOFFMARKET = BLLConverter.GetNullableDouble(dr, "NOFFMARKET"),
                                  NINTERDP = BLLConverter.GetNullableDouble(dr, "NINTERDP"),
                                  NEARLYPAYIN = BLLConverter.GetNullableDouble(dr, "NEARLYPAYIN"),
                                  NNSCCL = BLLConverter.GetNullableDouble(dr, "NNSCCL"),
                                  NOVERDUE = BLLConverter.GetNullableDouble(dr, "NOVERDUE"),
                                  NDEMAT = BLLConverter.GetNullableDouble(dr, "NDEMAT"),
                                  NREMAT = BLLConverter.GetNullableDouble(dr, "NREMAT"),
                                  NPLEDGE = BLLConverter.GetNullableDouble(dr, "NPLEDGE"),
                                  NUNPLEDGE = BLLConverter.GetNullableDouble(dr, "NUNPLEDGE"),
                                  NAMC = BLLConverter.GetNullableDouble(dr, "NAMC"),
                                  CREMISSIERCODE = BLLConverter.GetString(dr, "CREMISSIERCODE")
                              }).ToList<ReportRemissierRefundSC>();
                return lstReports;
            }
        }

        /// <summary>
        /// Quantity stays a plain double while rate and charges are nullable, and no firm number or
        /// client column is mapped.
        /// </summary>
        private List<ReportRemissierRefundZoomSC> FillRemissierRefundZoomSC(DataTable mDataTable)
        {
            List<ReportRemissierRefundZoomSC> lstReports = null;

            if (mDataTable.Rows.Count == 0) return null;
            else
            {
                lstReports = (from dr in mDataTable.Rows.Cast<DataRow>()
                              select new ReportRemissierRefundZoomSC()
                              {
                                  DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                  CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                  CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                  CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                                  NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                  NCDSLRATEAPPLICABLE = BLLConverter.GetNullableDouble(dr, "NCDSLRATEAPPLICABLE"),
                                  NDPCHARGES = BLLConverter.GetNullableDouble(dr, "NDPCHARGES"),
                                  NSUBDPCHARGES = BLLConverter.GetNullableDouble(dr, "NSUBDPCHARGES")
                              }).ToList<ReportRemissierRefundZoomSC>();
                return lstReports;
            }
        }
    }
}
