/*
 * Builds the remissier reports from ReportRemissierDAL results and returns them as serialized list
 * containers. The breakup-or-refund call checks the request's window type twice, once to pick the
 * query and again to pick the matching row mapping, so the two choices agree. The refund zoom call
 * narrows the refund query to one client id. Each call sends the no-data message when the table is
 * missing or empty, and the private Fill helpers map rows in table order, returning null for an
 * empty table.
 */
using System.Data;
using System.Linq;
using System.Collections.Generic;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using System.Data.SqlClient;

namespace BLL.Reports
{
    public sealed class ReportRemissierBLL
    {
        /// <summary>
        /// Set by the constructor and handed to every ReportRemissierDAL created here.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        public ReportRemissierBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {

            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// ReportRemissierBreakUp windows run the breakup query with the whole parameter object.
        /// Any other window type runs the refund query with only the firm number, date range and
        /// CFROMCODE. The container ends up holding one list, either breakup or refund.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetDataforRemissierBreakupReport(BelmeRa.Model.Reports.ReportRemissierParamSC vReportRemissierParamSC)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = new ServiceResponse();
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            List<ReportRemissierBreakUpSC> mReportRemissierBreakUpSC = null;
            List<ReportRemissierRefundSC> mReportRemissierRefundSC = null;

            if (vReportRemissierParamSC._WindowType == WindowType.ReportRemissierBreakUp)
                mDataTable = new ReportRemissierDAL(CurrUserObj).GetDataforRemissierBreakupReport(vReportRemissierParamSC);
            else
                mDataTable = new ReportRemissierDAL(CurrUserObj).GetDataforRemissierRefund(vReportRemissierParamSC.NFIRMNUMBER, vReportRemissierParamSC.DFROMDATE, vReportRemissierParamSC.DTODATE, vReportRemissierParamSC.CFROMCODE);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            // Uses the same window test as the query choice, so the mapping expects the columns of
            // the query that actually ran.
            if (vReportRemissierParamSC._WindowType == WindowType.ReportRemissierBreakUp)
            {
                mReportRemissierBreakUpSC = FillReportRemissierBreakSC(mDataTable);
                mListContainer.Add(mReportRemissierBreakUpSC);
            }
            else
            {
                mReportRemissierRefundSC = FillRemissierRefundSC(mDataTable);
                mListContainer.Add(mReportRemissierRefundSC);
            }

            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Drill-down for one client: takes the refund query inputs plus CFROMCLIENTID and maps the
        /// result to per-transaction rows with their CDSL description and charges.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetDataforRemissierRefundZoomReport(BelmeRa.Model.Reports.ReportRemissierParamSC vReportRemissierParamSC)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = new ServiceResponse();
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            List<ReportRemissierRefundZoomSC> mReportRemissierRefundZoomSC = null;


            mDataTable = new ReportRemissierDAL(CurrUserObj).GetDataforRemissierRefundZoom(vReportRemissierParamSC.NFIRMNUMBER, vReportRemissierParamSC.DFROMDATE, vReportRemissierParamSC.DTODATE, vReportRemissierParamSC.CFROMCODE, vReportRemissierParamSC.CFROMCLIENTID);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            mReportRemissierRefundZoomSC = FillRemissierRefundZoomSC(mDataTable);
            mListContainer.Add(mReportRemissierRefundZoomSC);


            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        #region Fill
        #region FillReportRemissierSC
        /// <summary>
        /// Breakup rows carry transaction date, client, branch, family and group codes, ISIN,
        /// quantity, the applicable CDSL rate and the DP and sub-DP charges. All numeric values are
        /// doubles read with GetDouble.
        /// </summary>
        private List<ReportRemissierBreakUpSC> FillReportRemissierBreakSC(DataTable vDataTable)
        {
            List<ReportRemissierBreakUpSC> mReportRemissierBreakUpSC = null;

            if (vDataTable.Rows.Count == 0) return null;
            mReportRemissierBreakUpSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportRemissierBreakUpSC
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
            }).ToList();
            return mReportRemissierBreakUpSC;
        }
        #region FillRemissierRefundSC
        /// <summary>
        /// Refund rows use branch and family names instead of codes. They carry one nullable amount
        /// per transaction category (on-market, off-market, inter-DP, early pay-in, overdue, demat,
        /// remat, pledge, unpledge, AMC and others) plus the remissier code.
        /// </summary>
        private List<ReportRemissierRefundSC> FillRemissierRefundSC(DataTable vDataTable)
        {
            List<ReportRemissierRefundSC> mReportRemissierRefundSC = null;

            if (vDataTable.Rows.Count == 0) return null;
            mReportRemissierRefundSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportRemissierRefundSC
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

            }).ToList();
            return mReportRemissierRefundSC;
        }
        #endregion FillRemissierRefundSC
        #region FillRemissierRefundZoomSC
        /// <summary>
        /// Unlike the breakup mapping, rate and charges here are read as nullable doubles, while
        /// quantity stays a plain double.
        /// </summary>
        private List<ReportRemissierRefundZoomSC> FillRemissierRefundZoomSC(DataTable mDataTable)
        {
            List<ReportRemissierRefundZoomSC> mReportRemissierRefundZoomSC = null;

            if (mDataTable.Rows.Count == 0) return null;
            mReportRemissierRefundZoomSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportRemissierRefundZoomSC
            {
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NCDSLRATEAPPLICABLE = BLLConverter.GetNullableDouble(dr, "NCDSLRATEAPPLICABLE"),
                NDPCHARGES = BLLConverter.GetNullableDouble(dr, "NDPCHARGES"),
                NSUBDPCHARGES = BLLConverter.GetNullableDouble(dr, "NSUBDPCHARGES")
            }).ToList();
            return mReportRemissierRefundZoomSC;
        }
        #endregion FillRemissierRefundZoomSC
        #endregion FillReportRemissierSC
        #endregion
    }

}
