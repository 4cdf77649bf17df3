/*
 * Produces the maker-checker reports at three depths: a summary by issue date, a detail "zoom" and
 * a transaction-level "sub zoom". Each level has its own DAL query and row mapper, and every
 * result goes back compressed in a ListContainer. The sub-zoom rows carry a running balance
 * computed by getNetBalance. That method keeps its total in static fields, so the state is shared
 * by every instance and every call. It accumulates per combined CLBOID+CISINCODE key and only
 * resets when that key changes from one row to the next. The rows must therefore arrive grouped by
 * that key, and GetDataMakercheckerSubZoom clears the last key before mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using DAL.ClientManagement;
using DAL.SecurityManagement;
using Model;
using Model.Authentication;
using Model.ClientManagement;
using Model.Exceptions;
using Model.PaginateParams;
using Gen = General;
using Model.Reports;
using BLL.ECN;
using Model.OtherBankAccount;
using DAL.MISReport;
using Model.MISReports;
using DAL.Master;

namespace BLL.MISReports
{
    public sealed class ReportMakerCheckerBLL
    {
        #region Properties

        private UserSC CurrUserObj
        {
            get; set;
        }

        /// <summary>
        /// Running-balance state for getNetBalance. result is the current total and OldName is the
        /// key it belongs to. Being static, these values outlive a single request and a single
        /// instance.
        /// </summary>
        private static double result = 0;
        private static string OldName = string.Empty; 
        private static string NewName = string.Empty;
        private static readonly object balanceLock = new object();

        #endregion

        #region Constructor

        public ReportMakerCheckerBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion
        /// <summary>
        /// Adds qty to the running total, or subtracts it when drcdr is "D"; any other value counts
        /// as a credit. The total restarts at 0 whenever NewName differs from the previous key. For
        /// example, rows for one key of C 100, D 30, D 70 return 100, 70 and then null, because a
        /// total of exactly 0 is reported as null rather than 0. Non-zero totals are rounded to 3
        /// decimals, but the unrounded total keeps accumulating. The NewName parameter hides the
        /// static field of the same name, so the field is never written here.
        /// </summary>
        public static double? getNetBalance(string drcdr, double qty, string NewName)
        {
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;
            }

            if (drcdr == "D")
                result = result - qty;
            else
                result = result + qty;

            if (result != 0)
                return System.Math.Round(result, 3);
            else
                return null;
        }

        /// <summary>
        /// NFiletype of 0 selects the summary query and mapper; any other value selects the detail
        /// zoom. Either way, one list goes into the container.
        /// </summary>
        public ServiceResponse GetDataMakerchecker(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer lst = new ListContainer();
            DataTable mDataTable = null;
            ReportMakerCheckerDAL vReportMakerCheckerDAL = new ReportMakerCheckerDAL(CurrUserObj);

            if (vReportMakerCheckerParamSC.NFiletype == 0)
            {
                List<ReportSummaryMakerCheckerSC> mReportSummaryMakerCheckerSC = null;
                mDataTable = vReportMakerCheckerDAL.GetDataForSummaryMakerchecker(vReportMakerCheckerParamSC);
                mReportSummaryMakerCheckerSC = fillSummaryMakerCheckerList(mDataTable);
                lst.Add(mReportSummaryMakerCheckerSC);
            }
            else
            {
                List<ReportDetailMakerCheckerSC> mReportDetailMakerCheckerSC = null;
                mDataTable = vReportMakerCheckerDAL.GetDataForSummaryMakercheckerZoom(vReportMakerCheckerParamSC);
                mReportDetailMakerCheckerSC = fillDetailMakerCheckerList(mDataTable);
                lst.Add(mReportDetailMakerCheckerSC);
            }

                // The empty check runs after mapping, so for a table with no rows the container
                // already holds the null returned by the fill method.
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
            mServiceResponse = BLLCompressor.Serialize(ref lst);
            return mServiceResponse;
        }

        /// <summary>
        /// Returns transaction-level rows with a running balance per account and ISIN. The balance
        /// state is cleared first so that totals from an earlier call do not leak into this report.
        /// </summary>
        public ServiceResponse GetDataMakercheckerSubZoom(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer lst = new ListContainer();
            DataTable mDataTable = null;
            ReportMakerCheckerDAL vReportMakerCheckerDAL = new ReportMakerCheckerDAL(CurrUserObj);
            List<ReportMakerCheckerSubZoomSC> mReportDetailMakerCheckerSC = null;
            // Clearing OldName makes the first row's key differ from it, which resets the running
            // total to 0 before the first row is added. This holds unless that key is itself
            // empty.
            lock (balanceLock)
            {
                OldName = string.Empty;
                NewName = string.Empty;
                mDataTable = vReportMakerCheckerDAL.GetDataForSummaryMakercheckerSubZoom(vReportMakerCheckerParamSC);
                mReportDetailMakerCheckerSC = fillMakerCheckerSubZoomList(mDataTable);
            }
            lst.Add(mReportDetailMakerCheckerSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
            {
                DALException.SendMessage("No Data found for this criteria.");
            }
            mServiceResponse = BLLCompressor.Serialize(ref lst);
            return mServiceResponse;
        }

        /// <summary>
        /// Maps the per-date summary rows. Each row carries on-market, off-market, inter-depository
        /// and early pay-in groups, each with its option text, count, quantity, minimum and
        /// maximum. An empty table gives null.
        /// </summary>
        private List<ReportSummaryMakerCheckerSC> fillSummaryMakerCheckerList(DataTable mDataTable)
        {
            List<ReportSummaryMakerCheckerSC> ReportSummaryMakerCheckerSC = null;

            if (mDataTable.Rows.Count == 0) return null;
            ReportSummaryMakerCheckerSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                           select new ReportSummaryMakerCheckerSC
                                    {                                       
                                       DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                       CONOPTION = BLLConverter.GetString(dr, "conoption"),
                                       NONMRKCONT = BLLConverter.GetNullableInt32(dr, "NONMRKCONT"),
                                       NONMRKQTY = BLLConverter.GetDouble(dr, "NONMRKQTY"),
                                       NONMRKMIN = BLLConverter.GetNullableInt32(dr, "NONMRKMIN"),
                                       NONMRKMAX = BLLConverter.GetNullableInt32(dr, "NONMRKMAX"),
                                       COFFOPTION = BLLConverter.GetString(dr, "coffoption"),
                                       NOFFMRKCONT = BLLConverter.GetNullableInt32(dr, "NOFFMRKCONT"),
                                       NOFFMRKQTY = BLLConverter.GetDouble(dr, "NOFFMRKQTY"),
                                       NOFFMRKMIN = BLLConverter.GetNullableInt32(dr, "NOFFMRKMIN"),
                                       NOFFMRKMAX = BLLConverter.GetNullableInt32(dr, "NOFFMRKMAX"),
                                       CINTOPTION = BLLConverter.GetString(dr, "cintoption"),
                                       NINTERDEPOCONT = BLLConverter.GetNullableInt32(dr, "NINTERDEPOCONT"),
                                       NINTERDEPOQTY = BLLConverter.GetDouble(dr, "NINTERDEPOQTY"),
                                       NINTERDEPOMIN = BLLConverter.GetNullableInt32(dr, "NINTERDEPOMIN"),
                                       NINTERDEPOMAX = BLLConverter.GetNullableInt32(dr, "NINTERDEPOMAX"),
                                       CERPAYOPTION = BLLConverter.GetString(dr, "cerpayoption"),
                                       NEARLYPAYCONT = BLLConverter.GetNullableInt32(dr, "NEARLYPAYCONT"),
                                       NEARYPAYQTY = BLLConverter.GetDouble(dr, "NEARYPAYQTY"),
                                       NEARLYPAYMIN = BLLConverter.GetNullableInt32(dr, "NEARLYPAYMIN"),
                                       NEARLYPAYMAX = BLLConverter.GetNullableInt32(dr, "NEARLYPAYMAX"),
                                   }).ToList();

            return ReportSummaryMakerCheckerSC;
        }

        /// <summary>
        /// Maps the detail zoom rows, one per instruction, with client and counter-party IDs,
        /// security, quantity, rate, amount, and the maker and checker columns. An empty table
        /// gives null.
        /// </summary>
        private List<ReportDetailMakerCheckerSC> fillDetailMakerCheckerList(DataTable mDataTable)
        {
            List<ReportDetailMakerCheckerSC> ReportDetailMakerCheckerSC = null;

            if (mDataTable.Rows.Count == 0) return null;
            ReportDetailMakerCheckerSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                    select new ReportDetailMakerCheckerSC
                                    {
                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                        DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                        CCOUNTERBOID = BLLConverter.GetString(dr, "CCOUNTERBOID"),
                                        CCOUNTERDPID = BLLConverter.GetString(dr, "CCOUNTERDPID"),
                                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                        NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                        NCLOSINGRATE = BLLConverter.GetNullableInt32(dr, "NCLOSINGRATE"),
                                        CEXCHANGEID = BLLConverter.GetString(dr, "CEXCHANGEID"),
                                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                        CMARKETTYPEDESC = BLLConverter.GetString(dr, "CMARKETTYPEDESC"),
                                        CRECHECKER = BLLConverter.GetString(dr, "CRECHECKER"),
                                        CREVERIFY = BLLConverter.GetString(dr, "CREVERIFY"),
                                        CSERIALNO = BLLConverter.GetString(dr, "CSERIALNO"),
                                        CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                                        NAMT = BLLConverter.GetNullableInt32(dr, "NAMT"),
                                        CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                        CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                    }).ToList();

            return ReportDetailMakerCheckerSC;
        }

        /// <summary>
        /// Maps the sub-zoom rows in table order. ToList runs the query immediately, so
        /// getNetBalance sees the rows one after another and each NBALQTY is the balance after that
        /// row. An empty table gives null without touching the balance state.
        /// </summary>
        private List<ReportMakerCheckerSubZoomSC> fillMakerCheckerSubZoomList(DataTable mDataTable)
        {
            List<ReportMakerCheckerSubZoomSC> ReportDetailMakerCheckerSC = null;

            if (mDataTable.Rows.Count == 0) return null;
            ReportDetailMakerCheckerSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                          select new ReportMakerCheckerSubZoomSC
                                    {
                                        CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                                        CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                                        NCRQTY = BLLConverter.GetString(dr, "CDRCR") == "C" ? BLLConverter.GetNullableDouble(dr, "NQUANTITY") : null,
                                        NDRQTY = BLLConverter.GetString(dr, "CDRCR") == "D" ? BLLConverter.GetNullableDouble(dr, "NQUANTITY") : null,
                                        DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                        CLBOID = BLLConverter.GetString(dr, "CLBOID"),
                                        NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                        NCDSLTRADENO = BLLConverter.GetInt32(dr, "NCDSLTRADENO"),
                                        NCDSLTRANSACTIONNO = BLLConverter.GetInt32(dr, "NCDSLTRANSACTIONNO"),
                                        NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                                        NBALQTY = getNetBalance(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetDouble(dr, "NQUANTITY"), BLLConverter.GetString(dr, "CLBOID") + BLLConverter.GetString(dr, "CISINCODE")),
                                    }).ToList();

            return ReportDetailMakerCheckerSC;
        }
    }

}
