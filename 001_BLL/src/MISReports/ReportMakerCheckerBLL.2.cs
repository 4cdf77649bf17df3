/*
 * Builds maker-checker report data. Each public method asks ReportMakerCheckerDAL for a DataTable,
 * maps its rows into a list of report models, puts the list in a ListContainer and returns it
 * serialized by BLLCompressor as a ServiceResponse. GetDataMakerchecker picks a summary or a
 * detail query by file type. GetDataMakercheckerSubZoom maps transaction rows and adds a running
 * balance for each CLBOID-plus-CISINCODE key. That balance comes from getNetBalance, which keeps
 * its total and last key in thread-static fields, so the sub-zoom method resets them first and
 * rows must be mapped in order on one thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Authentication;
using DAL.MISReport;

namespace BLL.MISReports
{
    public sealed class ReportMakerCheckerBLL
    {
        /// <summary>
        /// The user given to the constructor; each method passes it to the ReportMakerCheckerDAL it
        /// creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ReportMakerCheckerBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Adds qty to the running total for the current key and returns it. The parameter NewName
        /// hides the static field of the same name, so the comparison uses the caller's key. A
        /// change of key restarts the total at zero. For example, key A1 with C 100 gives 100, then
        /// D 40 gives 60, then D 60 gives 0 and so null, then key B2 with C 5 restarts and gives 5.
        /// </summary>
        public static double? getNetBalance(string drcdr, double qty, string NewName)
        {
            if (NewName != OldName)
            {
                result = 0d;
                OldName = NewName;
            }
            // Only "D" subtracts; every other value, including null, is treated as a credit and
            // added.
            if (drcdr == "D")
                result = result - qty;
            else
                result = result + qty;

            // A zero balance comes back as null so it shows as empty; other values are rounded to
            // three decimals.
            return result == 0d ? null : Math.Round(result, 3);
        }

        public BelmeRa.Model.ServiceResponse GetDataMakerchecker(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            ServiceResponse response = null;
            ListContainer objListContainer = new ListContainer();
            DataTable dtCurrentReport = null;
            ReportMakerCheckerDAL objReportMakerCheckerDAL = new ReportMakerCheckerDAL(CurrUserObj);
            // File type 0 runs the summary query. Any other value runs the zoom query and maps the
            // rows as detail records, so the container holds a different element type in each
            // case.
            if (vReportMakerCheckerParamSC.NFiletype == 0)
            {
                List<ReportSummaryMakerCheckerSC> ObjReportSummaryMakerCheckerSC = null;
                dtCurrentReport = objReportMakerCheckerDAL.GetDataForSummaryMakerchecker(vReportMakerCheckerParamSC);
                ObjReportSummaryMakerCheckerSC = fillSummaryMakerCheckerList(dtCurrentReport);
                objListContainer.Add(ObjReportSummaryMakerCheckerSC);
            }
            else
            {
                List<ReportDetailMakerCheckerSC> ObjReportDetailMakerCheckerSC = null;
                dtCurrentReport = objReportMakerCheckerDAL.GetDataForSummaryMakercheckerZoom(vReportMakerCheckerParamSC);
                ObjReportDetailMakerCheckerSC = fillDetailMakerCheckerList(dtCurrentReport);
                objListContainer.Add(ObjReportDetailMakerCheckerSC);
            }
            // The list is already in the container by now; for an empty table the fill methods
            // return null rather than an empty list.
            if (dtCurrentReport == null || dtCurrentReport.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            // The container is passed by ref to the serializer, and its result is the response
            // returned to the caller.
            response = BLLCompressor.Serialize<ListContainer>(ref objListContainer);
            return response;
        }

        public BelmeRa.Model.ServiceResponse GetDataMakercheckerSubZoom(ReportMakerCheckerParamSC vReportMakerCheckerParamSC)
        {
            ServiceResponse response = null;
            ListContainer objListContainer = new ListContainer();
            DataTable dtCurrentReport = null;
            ReportMakerCheckerDAL objReportMakerCheckerDAL = new ReportMakerCheckerDAL(CurrUserObj);
            List<ReportMakerCheckerSubZoomSC> ObjReportMakerCheckerSubZoomSC = null;

            // Clears the last key left by an earlier call on this thread. Then the first row's key
            // counts as new and its balance starts from zero, instead of carrying on an old total.
            OldName = string.Empty;
            NewName = string.Empty;

            dtCurrentReport = objReportMakerCheckerDAL.GetDataForSummaryMakercheckerSubZoom(vReportMakerCheckerParamSC);
            // Rows are mapped in table order, so the running balances depend on the order the DAL
            // query returns.
            ObjReportMakerCheckerSubZoomSC = fillMakerCheckerSubZoomList(dtCurrentReport);
            objListContainer.Add(ObjReportMakerCheckerSubZoomSC);
            if (dtCurrentReport == null || dtCurrentReport.Rows.Count == 0)
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
            }
            response = BLLCompressor.Serialize<ListContainer>(ref objListContainer);
            return response;
        }


        /// <summary>
        /// Turns each summary row into one model, with a text option plus count, quantity, min and
        /// max for each group of columns.
        /// </summary>
        private List<ReportSummaryMakerCheckerSC> fillSummaryMakerCheckerList(DataTable mDataTable)
        {
            List<ReportSummaryMakerCheckerSC> mListReportSummaryMakerCheckerSC = null;
            // An empty table yields null, not an empty list.
            if (mDataTable.Rows.Count == 0) return null;
            mListReportSummaryMakerCheckerSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportSummaryMakerCheckerSC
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

            return mListReportSummaryMakerCheckerSC;
        }

        private List<ReportDetailMakerCheckerSC> fillDetailMakerCheckerList(DataTable mDataTable)
        {
            List<ReportDetailMakerCheckerSC> mListReportDetailMakerCheckerSC = null;
            // As with the summary, an empty table returns null.
            if (mDataTable.Rows.Count == 0) return null;
            mListReportDetailMakerCheckerSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportDetailMakerCheckerSC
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

            return mListReportDetailMakerCheckerSC;
        }



        /// <summary>
        /// Maps transaction rows and fills NBALQTY through getNetBalance. Each call changes
        /// thread-static state, so the method must only run after that state is reset, as
        /// GetDataMakercheckerSubZoom does.
        /// </summary>
        private List<ReportMakerCheckerSubZoomSC> fillMakerCheckerSubZoomList(DataTable mDataTable)
        {
            List<ReportMakerCheckerSubZoomSC> mListReportMakerCheckerSubZoomSC = null;
            if (mDataTable.Rows.Count == 0) return null;
            // The object initializer sets its members top to bottom, and ToList walks the rows in
            // order, so getNetBalance is called once per row in table order. Rows of one key must
            // be adjacent; if another key comes between them, the total restarts at zero. The
            // quantity is also split by CDRCR into NCRQTY for "C" or NDRQTY for "D", and both are
            // null for any other value.
            mListReportMakerCheckerSubZoomSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportMakerCheckerSubZoomSC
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
            return mListReportMakerCheckerSubZoomSC;
        }

        /// <summary>
        /// Shared by every instance of this class running on the same thread; each thread keeps
        /// its own copy. Only getNetBalance and the reset in GetDataMakercheckerSubZoom change
        /// these fields.
        /// </summary>
        [ThreadStatic]
        private static double result = 0d;
        /// <summary>
        /// A [ThreadStatic] initializer runs only on the thread that first sets up the class. On
        /// other threads this field starts as null until GetDataMakercheckerSubZoom assigns it.
        /// </summary>
        [ThreadStatic]
        private static string OldName = string.Empty;
        /// <summary>
        /// Only the reset in GetDataMakercheckerSubZoom assigns this field. getNetBalance reads its
        /// own parameter of the same name instead.
        /// </summary>
        [ThreadStatic]
        private static string NewName = string.Empty;

    }
}
