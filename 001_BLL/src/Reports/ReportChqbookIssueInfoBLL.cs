/*
 * Turns data-layer result tables for instruction slip book reports into typed row lists and packs
 * them into ServiceResponse payloads. Each public entry point builds a ReportChqbookIssueInfoDAL
 * or ReportChequeBookMasterDAL with the caller's UserSC and fetches a DataTable, or a reader
 * through a callback. It maps the rows with one of the Fill methods and serializes the list,
 * usually wrapped in a ListContainer and compressed through BLLCompressor. Running figures, namely
 * the book count per client and the balance per slip book, come from static counters that the Fill
 * methods update row by row. They therefore depend on rows arriving grouped by key, and every
 * instance on the same thread shares them.
 */
namespace BLL.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using DAL.DALBase;
    using DAL.Reports;
    using Model;
    using Model.Authentication;
    using Model.Reports;
    using Model.Reports.Cheque_Book;

    /// <summary>
    /// Holds no per-report state of its own except the user object; the counters it relies on for
    /// running totals are the static fields at the end of the class, so they carry over from one
    /// call to the next and across instances.
    /// </summary>
    public sealed class ReportChqbookIssueInfoBLL
    {
        /// <summary>
        /// Passed into every DAL object this class creates, so all queries run under the identity
        /// given at construction.
        /// </summary>
        private UserSC CurrUserObject;

        /// <summary>
        /// The user object is stored as given and is only read when a DAL is constructed.
        /// </summary>
        public ReportChqbookIssueInfoBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }

        /// <summary>
        /// Numbers consecutive calls that pass the same name: the counter restarts at zero whenever
        /// the name differs from the previous call and is then incremented, so the names "A", "A",
        /// "B", "A" yield 1, 2, 1, 1. A name counts as a group only while its calls are adjacent.
        /// OldName and result are per-thread statics that FillReportCheqbookIssueInfoSC resets per report.
        /// </summary>
        public static long getBalance(string NewName)
        {
            // The comparison is ordinal string inequality, so names differing only in case or
            // trailing spaces start a new group.
            if (NewName != OldName)
            {
                result = 0L;
                OldName = NewName;
            }
            result++;
            return result;
        }

        /// <summary>
        /// Keeps a running sum of lntotalbal for adjacent calls with the same name and restarts the
        /// sum when the name changes; for name "X" with amounts 10 and -4 it returns 10 and then 6.
        /// It shares OldName with getBalance and lnBookbalance with GetLotBookBalance.
        /// </summary>
        public long GetBookBalance(string NewName, long lntotalbal)
        {
            if (OldName != NewName)
            {
                lnBookbalance = 0L;
                OldName = NewName;
            }
            lnBookbalance += lntotalbal;
            return lnBookbalance;
        }

        /// <summary>
        /// Running sum per slip book used by the inventory Fill methods: amounts 100 then -20 for
        /// book "7" return 100 and 80, and a following book "8" with 50 returns 50. The key is
        /// tracked in OldLotName, separately from OldName, but the sum lives in the shared static
        /// lnBookbalance.
        /// </summary>
        public long GetLotBookBalance(string NewName, long lntotalbal)
        {
            if (OldLotName != NewName)
            {
                lnBookbalance = 0L;
                OldLotName = NewName;
            }
            lnBookbalance += lntotalbal;
            return lnBookbalance;
        }

        /// <summary>
        /// The DAL hands an open reader to the callback, and the rows must be read inside it
        /// because the reader is not available afterwards. The local stays null when the callback
        /// never runs or the reader has no rows, and in both cases the method returns null instead
        /// of a serialized response.
        /// </summary>
        public ServiceResponse GetSingleClientList(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC)
        {
            List<SelectedClientSC> mSelectedClientSC = null;
            new ReportChqbookIssueInfoDAL(this.CurrUserObject).GetSingleClientList(vRCheqbookIssueInfoSC, delegate(DbDataReader mReader) {
                mSelectedClientSC = FillSelectedClientSC(mReader);
            });

            if (mSelectedClientSC != null)
            {
                return BLLCompressor.Serialize<List<SelectedClientSC>>(ref mSelectedClientSC);
            }
            return null;
        }

        /// <summary>
        /// Returns the data-layer table unmapped and unserialized, with no empty check, for callers
        /// that work with the DataTable directly.
        /// </summary>
        public System.Data.DataTable GetCheqbookIssueInfoData(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC)
        {
            System.Data.DataTable table = null;
            ReportChqbookIssueInfoDAL mReportChqbookIssueInfoDAL = null;
            mReportChqbookIssueInfoDAL = new ReportChqbookIssueInfoDAL(this.CurrUserObject);
            table = mReportChqbookIssueInfoDAL.GetRptCheqBookIssueInfo(vRCheqbookIssueInfoSC);
            return table;
        }

        /// <summary>
        /// Runs the same query as GetCheqbookIssueInfoData, then maps each row to
        /// ReportCheqbookIssueInfoSC, which adds used and balance leaf counts and a per-client book
        /// count, and returns the list compressed.
        /// </summary>
        public ServiceResponse GetRptCheqBookIssueInfo(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC)
        {
            System.Data.DataTable table = null;
            ReportChqbookIssueInfoDAL mReportChqbookIssueInfoDAL = null;
            mReportChqbookIssueInfoDAL = new ReportChqbookIssueInfoDAL(this.CurrUserObject);
            table = mReportChqbookIssueInfoDAL.GetRptCheqBookIssueInfo(vRCheqbookIssueInfoSC);
            // Both a null table and a table with no rows route to DAL.DALException.SendMessage
            // before any mapping is attempted.
            if ((table == null) || (table.Rows.Count == 0))
            {
                DAL.DALException.SendMessage("No Data Found");
            }
            List<ReportCheqbookIssueInfoSC> mReportCheqbookIssueInfoSC = FillReportCheqbookIssueInfoSC(table);
            return BLLCompressor.Serialize<List<ReportCheqbookIssueInfoSC>>(ref mReportCheqbookIssueInfoSC);
        }

        /// <summary>
        /// Dispatches on the window type: each branch queries ReportChequeBookMasterDAL for one
        /// report, maps the table with the matching Fill method and adds the list to vUIC. A window
        /// type matched by no branch still returns a compressed, empty ListContainer.
        /// </summary>
        public ServiceResponse GetReportCheckBookMaster(RCheqbookIssueInfoSC vReportCheckBookMasterParam, WindowType vWindowType)
        {
            System.Data.DataTable table = null;
            ListContainer vUIC = new ListContainer();
            ReportChequeBookMasterDAL mReportChequeBookMasterDAL = null;
            List<ReportDISInventoryMaintenanceSC> mReportDISInventoryMaintenanceSC;
            ServiceResponse response;
            // This lot-wise branch has no empty-table check and maps rows with the variant whose
            // balance includes destroyed slips.
            if (vWindowType == WindowType.LotWiseInventoryMaintenance)
            {
                mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
                table = mReportChequeBookMasterDAL.GetRptLotWiseInventMaintainData((long) vReportCheckBookMasterParam.NFIRMNUMBER, vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE);
                mReportDISInventoryMaintenanceSC = FilllistReportDISInventoryMaintenanceSC(table);
                vUIC.Add(mReportDISInventoryMaintenanceSC);
                // For PDF and Excel output the container goes back through
                // SerializationHelper.Serialize in DataStream and skips BLLCompressor; any other
                // output type falls through to the compressed return at the end of the method.
                if ((vReportCheckBookMasterParam.REPORTOUTPUTTYPE == ReportOutputType.PDF) || (vReportCheckBookMasterParam.REPORTOUTPUTTYPE == ReportOutputType.Excel))
                {
                    response = new ServiceResponse {
                        DataStream = SerializationHelper.Serialize(vUIC)
                    };
                    return response;
                }
            }
            else if (vWindowType == WindowType.ChequeManagementPoaRegister)
            {
                mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
                table = mReportChequeBookMasterDAL.GetRptPoaChqBookStopRegData(vReportCheckBookMasterParam);
                if ((table == null) || (table.Rows.Count == 0))
                {
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                }
                List<RptChqStopPoaRegSC> mRptChqStopPoaRegSC = FillListRptChqStopPoaRegSC(table);
                vUIC.Add(mRptChqStopPoaRegSC);
            }
            else if (vWindowType == WindowType.LeafletsSBookSummary)
            {
                mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
                table = mReportChequeBookMasterDAL.GetRptSlipBookSummaryData(vReportCheckBookMasterParam);
                if ((table == null) || (table.Rows.Count == 0))
                {
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                }
                List<ReportChqInwardDetSC> mReportChqInwardDetSC = FillListSlipBookSummarySC(table);
                vUIC.Add(mReportChqInwardDetSC);
            }
            else if (vWindowType == WindowType.ChequeManagementRegister)
            {
                mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
                table = mReportChequeBookMasterDAL.GetRptChqBookStopRegData(vReportCheckBookMasterParam);
                if ((table == null) || (table.Rows.Count == 0))
                {
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                }
                List<RptChqStopRegSC> mRptChqStopRegSC = FillListRptChqStopRegSC(table);
                vUIC.Add(mRptChqStopRegSC);
            }
            else if (vWindowType == WindowType.ReportChqIssuePOA)
            {
                mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
                table = mReportChequeBookMasterDAL.GetRptChqBookIssueToPoaData(vReportCheckBookMasterParam);
                if ((table == null) || (table.Rows.Count == 0))
                {
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                }
                //###################### CHQ Book Issue to POA Report #####################
                List<RptPoaIssueChqBookSC> mRptPoaIssueChqBookSC = FillListRptPoaIssueChqBookSC(table);
                vUIC.Add(mRptPoaIssueChqBookSC);
                // Same output-type split as the lot-wise branch, so report rendering for PDF and
                // Excel receives the uncompressed stream.
                if ((vReportCheckBookMasterParam.REPORTOUTPUTTYPE == ReportOutputType.PDF) || (vReportCheckBookMasterParam.REPORTOUTPUTTYPE == ReportOutputType.Excel))
                {
                    response = new ServiceResponse {
                        DataStream = SerializationHelper.Serialize(vUIC)
                    };
                    return response;
                }
            }
            else if (vWindowType == WindowType.ReportSlipBookPending)
            {
                mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
                table = mReportChequeBookMasterDAL.GetRptSlipBookPendingSummaryData(vReportCheckBookMasterParam);
                if ((table == null) || (table.Rows.Count == 0))
                {
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                }
                List<ReportChqSlipDetNotAllotSC> mReportChqSlipDetNotAllotSC = FillListReportChqSlipDetNotAllotSC(table);
                vUIC.Add(mReportChqSlipDetNotAllotSC);
            }
            else if (vWindowType == WindowType.ReportChqPendingAllotment)
            {
                mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
                table = mReportChequeBookMasterDAL.GetRptChqNotAllotedData(vReportCheckBookMasterParam);
                if ((table == null) || (table.Rows.Count == 0))
                {
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                }
                // The new list created here is immediately replaced by the Fill result, which is
                // null for an empty table.
                List<ReportChqNotAllotedSC> mReportChqNotAllotedSC = new List<ReportChqNotAllotedSC>();
                mReportChqNotAllotedSC = FillListReportChqNotAllotedSC(table);
                vUIC.Add(mReportChqNotAllotedSC);
            }
            else if (vWindowType == WindowType.ReportDISInventoryMaintenance)
            {
                mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
                table = mReportChequeBookMasterDAL.GetRptAllInventMaintainData((long) vReportCheckBookMasterParam.NFIRMNUMBER, vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE);
                if ((table == null) || (table.Rows.Count == 0))
                {
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                }
                // Zeroing the shared running balance here and again inside the Fill method keeps
                // the first row of this report from adding to a figure left by an earlier report.
                lnBookbalance = 0L;
                List<ReportDISInventoryMaintenanceSC> list = new List<ReportDISInventoryMaintenanceSC>();
                // Exact, case-sensitive match: only "Y" subtracts destroyed slips from the
                // balance; "y", null or any other value uses the variant that leaves them out.
                if (vReportCheckBookMasterParam.CINCLUDEDISTROY == "Y")
                {
                    list = FilllistReportDISInventoryMaintenanceSC(table);
                }
                else
                {
                    list = FilllistReportDISInventoryMaintenanceExcludeDistroySC(table);
                }
                vUIC.Add(list);
            }
            return BLLCompressor.Serialize<ListContainer>(ref vUIC);
        }

        /// <summary>
        /// Drill-down for one POA issue row: the firm, master POA id and cheque range of the
        /// selected row, plus vOption passed through unchanged, select the instructions to list.
        /// </summary>
        public ServiceResponse GetPoaIssueZoomData(RptPoaIssueChqBookSC vRptPoaIssueChqBookSC, string vOption)
        {
            System.Data.DataTable table = null;
            ListContainer vUIC = new ListContainer();
            ReportChequeBookMasterDAL mReportChequeBookMasterDAL = null;
            mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
            table = mReportChequeBookMasterDAL.GetPoaIssueZoomData((long) vRptPoaIssueChqBookSC.NFIRMNUMBER, vRptPoaIssueChqBookSC.CMASTERPOAID, vRptPoaIssueChqBookSC.NSTARTCHEQUENO, vRptPoaIssueChqBookSC.NENDCHEQUENO, vOption);
            if ((table == null) || (table.Rows.Count == 0))
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
            }
            List<ZoomRptPoaIssueChqBookSC> mZoomRptPoaIssueChqBookSC = FilllistZoomRptPoaIssueChqBookSC(table);
            vUIC.Add(mZoomRptPoaIssueChqBookSC);
            return BLLCompressor.Serialize<ListContainer>(ref vUIC);
        }

        /// <summary>
        /// Drill-down for one inventory row. The row's firm, inward date, flag and slip book,
        /// together with vInvFlag, go to one DAL call. vInvFlag then picks the mapping: 1 inward
        /// books, 2 client outward, 3 branch outward, 4 POA outward, 5 destroyed. Any other value
        /// returns an empty container.
        /// </summary>
        public ServiceResponse GetRptAllInventMaintainDataZoom(ReportDISInventoryMaintenanceSC vReportDISInventoryMaintenanceSC, int vInvFlag)
        {
            ListContainer vUIC = new ListContainer();
            ReportChequeBookMasterDAL mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(this.CurrUserObject);
            DataTable dtRptAllInventMaintainDataZoom = mReportChequeBookMasterDAL.GetRptAllInventMaintainDataZoom((long) vReportDISInventoryMaintenanceSC.NFIRMNUMBER, vInvFlag, vReportDISInventoryMaintenanceSC.DINWARDDATE, vReportDISInventoryMaintenanceSC.NFLAG, vReportDISInventoryMaintenanceSC.NSLIPBOOK);
            if ((dtRptAllInventMaintainDataZoom == null) || (dtRptAllInventMaintainDataZoom.Rows.Count == 0))
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
            }
            if (vInvFlag == 1)
            {
                List<ZoomInwardChqBookSC> list = FilllistZoomInwardChqBookSC(dtRptAllInventMaintainDataZoom);
                vUIC.Add(list);
            }
            else if (vInvFlag == 2)
            {
                List<ZoomClientOutwardSC> list2 = FillLIstZoomClientOutwardSC(dtRptAllInventMaintainDataZoom);
                vUIC.Add(list2);
            }
            else if (vInvFlag == 3)
            {
                List<ZoomBranchOutwardSC> list3 = FillListZoomBranchOutwardSC(dtRptAllInventMaintainDataZoom);
                vUIC.Add(list3);
            }
            else if (vInvFlag == 4)
            {
                List<ZoomPOAOutwardSC> list4 = FillLIstZoomPOAOutwardSC(dtRptAllInventMaintainDataZoom);
                vUIC.Add(list4);
            }
            else if (vInvFlag == 5)
            {
                List<ZoomDistroySC> list5 = FilllistZoomDistroySC(dtRptAllInventMaintainDataZoom);
                vUIC.Add(list5);
            }
            return BLLCompressor.Serialize<ListContainer>(ref vUIC);
        }

        /// <summary>
        /// Returns null instead of an empty list when there are no rows. Slip numbers are built by
        /// joining the slip prefix with the number, for example prefix "AB" and 1001.0 give
        /// "AB1001" because a whole double prints without decimals. Used is the sum of on-market,
        /// off-market, inter-depository, early, stopped and destroyed counts, and balance is
        /// leaflets minus used: 20 leaflets with 3, 2, 1, 0, 1, 0 give used 7 and balance 13.
        /// NTotbk numbers each client's books through getBalance, so it is only correct when the
        /// query returns rows grouped by CClientBOID. ToList evaluates the projection in row order.
        /// </summary>
        public static List<ReportCheqbookIssueInfoSC> FillReportCheqbookIssueInfoSC(System.Data.DataTable vDataTable)
        {
            List<ReportCheqbookIssueInfoSC> list = new List<ReportCheqbookIssueInfoSC>();
            result = 0L;
            OldName = string.Empty;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new ReportCheqbookIssueInfoSC { CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"), CENDCHQ = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetDouble(dr, "NEndChq") }), CSTARTCHQ = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetDouble(dr, "NStartChq") }), INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CClientBOID")), NBookNo = BLLConverter.GetInt64(dr, "NBookNo"), CIssueDate = BLLConverter.GetString(dr, "CIssueDate"), CClientBOID = BLLConverter.GetString(dr, "CClientBOID"), CClientName = BLLConverter.GetString(dr, "CClientName"), CBranch = BLLConverter.GetString(dr, "CBranch"), NStartChq = BLLConverter.GetDouble(dr, "NStartChq"), NEndChq = BLLConverter.GetDouble(dr, "NEndChq"), NLeaflets = BLLConverter.GetDouble(dr, "NLeaflets"), NOnMkt = BLLConverter.GetDouble(dr, "NOnMkt"), NOffMkt = BLLConverter.GetDouble(dr, "NOffMkt"), NInterDp = BLLConverter.GetDouble(dr, "NInterDp"), NEarly = BLLConverter.GetDouble(dr, "NEarly"), NStop = BLLConverter.GetDouble(dr, "NSTOP"), NDistroy = BLLConverter.GetDouble(dr, "NDistroy"), NUsed = ((((BLLConverter.GetDouble(dr, "NOnMkt") + BLLConverter.GetDouble(dr, "NOffMkt")) + BLLConverter.GetDouble(dr, "NInterDp")) + BLLConverter.GetDouble(dr, "NEarly")) + BLLConverter.GetDouble(dr, "NStop")) + BLLConverter.GetDouble(dr, "NDistroy"), NBalance = BLLConverter.GetDouble(dr, "NLeaflets") - (((((BLLConverter.GetDouble(dr, "NOnMkt") + BLLConverter.GetDouble(dr, "NOffMkt")) + BLLConverter.GetDouble(dr, "NInterDp")) + BLLConverter.GetDouble(dr, "NEarly")) + BLLConverter.GetDouble(dr, "NStop")) + BLLConverter.GetDouble(dr, "NDistroy")), NTotbk = Convert.ToInt32(getBalance(BLLConverter.GetString(dr, "CClientBOID"))), cchecker = BLLConverter.GetString(dr, "cchecker"), cmaker = BLLConverter.GetString(dr, "cmaker"), cshholdername = BLLConverter.GetString(dr, "cClientShName"), cthholdername = BLLConverter.GetString(dr, "cClientThName") }).ToList<ReportCheqbookIssueInfoSC>();
            return list;
        }

        /// <summary>
        /// Enumerating the reader as DbDataRecord advances it forward through every row, so the
        /// reader is consumed and can only be mapped once. HasRows is checked first so that an
        /// empty result yields null instead of an empty list.
        /// </summary>
        public static List<SelectedClientSC> FillSelectedClientSC(DbDataReader vDbDataReader)
        {
            List<SelectedClientSC> list = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            list = (from dr in vDbDataReader.Cast<DbDataRecord>() select new SelectedClientSC { cClientBoId = ReaderHelper.GetString(dr, "cClientBoId"), cClientName = ReaderHelper.GetString(dr, "cClientName"), cBranchCode = ReaderHelper.GetString(dr, "cBranchCode"), cFamilyCode = ReaderHelper.GetString(dr, "cFamilyCode"), nFirmnumber = ReaderHelper.GetInt32(dr, "nfirmnumber") }).ToList<SelectedClientSC>();
            return list;
        }

        /// <summary>
        /// POA stop register mapping; returns null on no rows, and the display start and end
        /// numbers join the slip prefix with the Int64 cheque numbers.
        /// </summary>
        private List<RptChqStopPoaRegSC> FillListRptChqStopPoaRegSC(System.Data.DataTable vDataTable)
        {
            List<RptChqStopPoaRegSC> list = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new RptChqStopPoaRegSC { CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"), CENDCHEQNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDCHEQUENO") }), CSTARTCHEQUENO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTCHEQUENO") }), CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"), CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"), COPERATOR = BLLConverter.GetString(dr, "COPERATOR"), CREMARKS = BLLConverter.GetString(dr, "CREMARKS"), DSTOPPEDDATE = BLLConverter.GetDateTime(dr, "DSTOPPEDDATE"), NENDCHEQUENO = BLLConverter.GetInt64(dr, "NENDCHEQUENO"), NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"), NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO") }).ToList<RptChqStopPoaRegSC>();
            return list;
        }

        /// <summary>
        /// Inward summary mapping; book numbers are read as Int32 and slip numbers as Int64, and
        /// both are widened to double to fit the model.
        /// </summary>
        private List<ReportChqInwardDetSC> FillListSlipBookSummarySC(System.Data.DataTable vDataTable)
        {
            List<ReportChqInwardDetSC> list = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new ReportChqInwardDetSC { CSTARTSLIPNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTSLIPNO") }), CENDSLIPNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDSLIPNO") }), CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"), DINWARDDATE = BLLConverter.GetDateTime(dr, "DINWARDDATE"), COPERATOR = BLLConverter.GetString(dr, "COPERATOR"), NENDBOOKNO = (double) BLLConverter.GetInt32(dr, "NENDBOOKNO"), NENDSLIPNO = (double) BLLConverter.GetInt64(dr, "NENDSLIPNO"), NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"), NNOOFSLIPSPERBOOK = BLLConverter.GetInt32(dr, "NNOOFSLIPSPERBOOK"), NOOFBOOKS = BLLConverter.GetInt32(dr, "NOOFBOOKS"), NOOFSLIP = BLLConverter.GetInt32(dr, "NOOFSLIP"), NSTARTBOOKNO = (double) BLLConverter.GetInt32(dr, "NSTARTBOOKNO"), NSTARTSLIPNO = (double) BLLConverter.GetInt64(dr, "NSTARTSLIPNO") }).ToList<ReportChqInwardDetSC>();
            return list;
        }

        /// <summary>
        /// Client stop register mapping; same prefix joining and null-on-empty rule as the POA
        /// register.
        /// </summary>
        private List<RptChqStopRegSC> FillListRptChqStopRegSC(System.Data.DataTable vDataTable)
        {
            List<RptChqStopRegSC> list = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new RptChqStopRegSC { CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"), CENDCHEQNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDCHEQUENO") }), CSTARTCHEQUENO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTCHEQUENO") }), CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"), CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"), COPERATOR = BLLConverter.GetString(dr, "COPERATOR"), CREMARKS = BLLConverter.GetString(dr, "CREMARKS"), DSTOPPEDDATE = BLLConverter.GetDateTime(dr, "DSTOPPEDDATE"), NENDCHEQUENO = BLLConverter.GetInt64(dr, "NENDCHEQUENO"), NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"), NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO") }).ToList<RptChqStopRegSC>();
            return list;
        }

        /// <summary>
        /// Used counts on-market, off-market, inter-depository and early-pay slips only, without
        /// stopped or destroyed slips, unlike the client issue report; NTOTAL is total cheques
        /// minus used. With 25 cheques and 5, 3, 2, 1 used, NUSED is 11 and NTOTAL is 14. The sums
        /// are added as Int32 and then widened to long.
        /// </summary>
        private List<RptPoaIssueChqBookSC> FillListRptPoaIssueChqBookSC(System.Data.DataTable vDataTable)
        {
            List<RptPoaIssueChqBookSC> list = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new RptPoaIssueChqBookSC { CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"), CSTARTCHEQUENO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTCHEQUENO") }), CENDCHEQUENO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDCHEQUENO") }), CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"), NEARLYPAY = (long) BLLConverter.GetInt32(dr, "NEARLYPAY"), DISSUEDON = BLLConverter.GetDateTime(dr, "DISSUEDON"), CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"), NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"), NENDCHEQUENO = BLLConverter.GetInt64(dr, "NENDCHEQUENO"), NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"), NTOTALCHEQUES = (long) BLLConverter.GetInt32(dr, "NTOTALCHEQUES"), NINTERDEPOSITORY = (long) BLLConverter.GetInt32(dr, "NINTERDEPOSITORY"), NOFFMRK = (long) BLLConverter.GetInt32(dr, "NOFFMRK"), NONMRK = (long) BLLConverter.GetInt32(dr, "NONMRK"), NUSED = (long) (((BLLConverter.GetInt32(dr, "NONMRK") + BLLConverter.GetInt32(dr, "NOFFMRK")) + BLLConverter.GetInt32(dr, "NINTERDEPOSITORY")) + BLLConverter.GetInt32(dr, "NEARLYPAY")), NTOTAL = (long) (BLLConverter.GetInt32(dr, "NTOTALCHEQUES") - (((BLLConverter.GetInt32(dr, "NONMRK") + BLLConverter.GetInt32(dr, "NOFFMRK")) + BLLConverter.GetInt32(dr, "NINTERDEPOSITORY")) + BLLConverter.GetInt32(dr, "NEARLYPAY"))) }).ToList<RptPoaIssueChqBookSC>();
            return list;
        }

        /// <summary>
        /// Pending slip book mapping: book number, tag, slip count and prefixed start and end slip
        /// numbers; null when the table is empty.
        /// </summary>
        private List<ReportChqSlipDetNotAllotSC> FillListReportChqSlipDetNotAllotSC(System.Data.DataTable vDataTable)
        {
            List<ReportChqSlipDetNotAllotSC> list = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new ReportChqSlipDetNotAllotSC { CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"), CSTARTSLIPNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTSLIPNO") }), CENDSLIPNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDSLIPNO") }), CSLIPBOOKTAG = BLLConverter.GetString(dr, "CSLIPBOOKTAG"), NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"), NENDSLIPNO = BLLConverter.GetInt64(dr, "NENDSLIPNO"), NOOFSLIPS = BLLConverter.GetInt32(dr, "NOOFSLIPS"), NSTARTSLIPNO = BLLConverter.GetInt64(dr, "NSTARTSLIPNO") }).ToList<ReportChqSlipDetNotAllotSC>();
            return list;
        }

        /// <summary>
        /// Unallotted book mapping; NSLIPTOT is read as Int32 and widened to long.
        /// </summary>
        private List<ReportChqNotAllotedSC> FillListReportChqNotAllotedSC(System.Data.DataTable vDataTable)
        {
            List<ReportChqNotAllotedSC> list = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new ReportChqNotAllotedSC { CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"), CSTARTSLIPNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTSLIPNO") }), CENDSLIPNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDSLIPNO") }), NSTARTSLIPNO = BLLConverter.GetInt64(dr, "NSTARTSLIPNO"), CPOATAG = BLLConverter.GetString(dr, "CPOATAG"), NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"), NENDSLIPNO = BLLConverter.GetInt64(dr, "NENDSLIPNO"), NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"), NSLIPTOT = (long) BLLConverter.GetInt32(dr, "NSLIPTOT") }).ToList<ReportChqNotAllotedSC>();
            return list;
        }

        /// <summary>
        /// Drill-down instruction rows; the source columns INSTRUCTIONTYPE and ISINNAME feed the
        /// model's CINSTRUCTIONTYPE and CISINNAME.
        /// </summary>
        private List<ZoomRptPoaIssueChqBookSC> FilllistZoomRptPoaIssueChqBookSC(System.Data.DataTable vDataTable)
        {
            List<ZoomRptPoaIssueChqBookSC> list = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new ZoomRptPoaIssueChqBookSC { CINSTRUCTIONTYPE = BLLConverter.GetString(dr, "INSTRUCTIONTYPE"), CISINCODE = BLLConverter.GetString(dr, "CISINCODE"), CISINNAME = BLLConverter.GetString(dr, "ISINNAME"), DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"), DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"), NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"), NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO") }).ToList<ZoomRptPoaIssueChqBookSC>();
            return list;
        }

        /// <summary>
        /// Balance per row is inward minus client, branch and POA outward and destroyed,
        /// accumulated through GetLotBookBalance per slip book. Rows for book 7 with inward 100 and
        /// outward 30, then inward 0 and destroyed 20, give balances 70 and 50. Book 7 must arrive
        /// as adjacent rows or the figure restarts.
        /// </summary>
        private List<ReportDISInventoryMaintenanceSC> FilllistReportDISInventoryMaintenanceSC(System.Data.DataTable vDataTable)
        {
            List<ReportDISInventoryMaintenanceSC> list = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the running sum is zeroed, not OldLotName, so a first row whose book matches
            // the last book of an earlier report still starts from zero instead of continuing the
            // old total.
            lnBookbalance = 0L;
            // NSLIPBOOK is read with TryGetInt32 and converted to a string to serve as the
            // grouping key; the displayed total columns come from GetNullableInt64, while the
            // balance arithmetic uses GetInt64.
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new ReportDISInventoryMaintenanceSC { DINWARDDATE = BLLConverter.GetDateTime(dr, "DINWARDDATE"), NBALANCE = new double?((double) GetLotBookBalance(BLLConverter.TryGetInt32(dr, "NSLIPBOOK").ToString(), BLLConverter.GetInt64(dr, "NTOTINWARD") - (((BLLConverter.GetInt64(dr, "NTOTOUTWARD") + BLLConverter.GetInt64(dr, "NTOTOUTWARDBRANCH")) + BLLConverter.GetInt64(dr, "NTOTOUTWARDPOA")) + BLLConverter.GetInt64(dr, "NTOTDISTROY")))), NFLAG = BLLConverter.GetInt32(dr, "NFLAG"), NTOTDISTROY = (double?) BLLConverter.GetNullableInt64(dr, "NTOTDISTROY"), NTOTINWARD = (double?) BLLConverter.GetNullableInt64(dr, "NTOTINWARD"), NTOTOUTWARD = (double?) BLLConverter.GetNullableInt64(dr, "NTOTOUTWARD"), NTOTOUTWARDBRANCH = (double?) BLLConverter.GetNullableInt64(dr, "NTOTOUTWARDBRANCH"), NTOTOUTWARDPOA = (double?) BLLConverter.GetNullableInt64(dr, "NTOTOUTWARDPOA"), NSLIPBOOK = (long) BLLConverter.TryGetInt32(dr, "NSLIPBOOK") }).ToList<ReportDISInventoryMaintenanceSC>();
            return list;
        }

        /// <summary>
        /// Same mapping as the inclusive variant except that destroyed slips are not subtracted, so
        /// the same rows for book 7 give balances 70 and 70; NTOTDISTROY is still filled for
        /// display.
        /// </summary>
        private List<ReportDISInventoryMaintenanceSC> FilllistReportDISInventoryMaintenanceExcludeDistroySC(System.Data.DataTable vDataTable)
        {
            List<ReportDISInventoryMaintenanceSC> list = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            // Resets the shared running sum for the same reason as the inclusive variant.
            lnBookbalance = 0L;
            list = (from dr in vDataTable.Rows.Cast<DataRow>() select new ReportDISInventoryMaintenanceSC { DINWARDDATE = BLLConverter.GetDateTime(dr, "DINWARDDATE"), NBALANCE = new double?((double) GetLotBookBalance(BLLConverter.TryGetInt32(dr, "NSLIPBOOK").ToString(), BLLConverter.GetInt64(dr, "NTOTINWARD") - (((BLLConverter.GetInt64(dr, "NTOTOUTWARD") + BLLConverter.GetInt64(dr, "NTOTOUTWARDBRANCH")) + BLLConverter.GetInt64(dr, "NTOTOUTWARDPOA"))))), NFLAG = BLLConverter.GetInt32(dr, "NFLAG"), NTOTDISTROY = (double?) BLLConverter.GetNullableInt64(dr, "NTOTDISTROY"), NTOTINWARD = (double?) BLLConverter.GetNullableInt64(dr, "NTOTINWARD"), NTOTOUTWARD = (double?) BLLConverter.GetNullableInt64(dr, "NTOTOUTWARD"), NTOTOUTWARDBRANCH = (double?) BLLConverter.GetNullableInt64(dr, "NTOTOUTWARDBRANCH"), NTOTOUTWARDPOA = (double?) BLLConverter.GetNullableInt64(dr, "NTOTOUTWARDPOA"), NSLIPBOOK = (long) BLLConverter.TryGetInt32(dr, "NSLIPBOOK") }).ToList<ReportDISInventoryMaintenanceSC>();
            return list;
        }

        /// <summary>
        /// Destroyed-slip drill-down rows (vInvFlag 5); the list created first is discarded, and
        /// null is returned for an empty table.
        /// </summary>
        private List<ZoomDistroySC> FilllistZoomDistroySC(System.Data.DataTable mDataTable)
        {
            List<ZoomDistroySC> list = new List<ZoomDistroySC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            // The end number is read from NENDCHEQNO while the start comes from NSTARTCHEQUENO,
            // matching the column names this query returns.
            list = (from dr in mDataTable.Rows.Cast<DataRow>() select new ZoomDistroySC { CENDCHEQNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDCHEQNO") }), CSTARTCHEQUENO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTCHEQUENO") }), NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"), NENDCHEQNO = BLLConverter.GetInt64(dr, "NENDCHEQNO"), NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"), NTOTALCHEQUES = BLLConverter.GetInt32(dr, "NTOTALCHEQUES"), CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") }).ToList<ZoomDistroySC>();
            return list;
        }

        /// <summary>
        /// POA outward drill-down rows (vInvFlag 4), mapped with the same columns as the destroyed
        /// rows.
        /// </summary>
        private List<ZoomPOAOutwardSC> FillLIstZoomPOAOutwardSC(System.Data.DataTable mDataTable)
        {
            List<ZoomPOAOutwardSC> list = new List<ZoomPOAOutwardSC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in mDataTable.Rows.Cast<DataRow>() select new ZoomPOAOutwardSC { CENDCHEQNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDCHEQNO") }), CSTARTCHEQUENO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTCHEQUENO") }), NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"), NENDCHEQNO = BLLConverter.GetInt64(dr, "NENDCHEQNO"), NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"), NTOTALCHEQUES = BLLConverter.GetInt32(dr, "NTOTALCHEQUES"), CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") }).ToList<ZoomPOAOutwardSC>();
            return list;
        }

        /// <summary>
        /// Branch outward drill-down rows (vInvFlag 3); these carry a branch code and client name,
        /// and no book number.
        /// </summary>
        private List<ZoomBranchOutwardSC> FillListZoomBranchOutwardSC(System.Data.DataTable mDataTable)
        {
            List<ZoomBranchOutwardSC> list = new List<ZoomBranchOutwardSC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in mDataTable.Rows.Cast<DataRow>() select new ZoomBranchOutwardSC { CENDCHEQNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDCHEQNO") }), CSTARTCHEQUENO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTCHEQUENO") }), CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"), CLIENTNAME = BLLConverter.GetString(dr, "CLIENTNAME"), NENDCHEQNO = BLLConverter.GetInt64(dr, "NENDCHEQNO"), NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"), NTOTALCHEQUES = BLLConverter.GetInt32(dr, "NTOTALCHEQUES"), CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") }).ToList<ZoomBranchOutwardSC>();
            return list;
        }

        /// <summary>
        /// Client outward drill-down rows (vInvFlag 2), with the client BOID and name added to the
        /// book and cheque range.
        /// </summary>
        private List<ZoomClientOutwardSC> FillLIstZoomClientOutwardSC(System.Data.DataTable mDataTable)
        {
            List<ZoomClientOutwardSC> list = new List<ZoomClientOutwardSC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in mDataTable.Rows.Cast<DataRow>() select new ZoomClientOutwardSC { CENDCHEQNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDCHEQNO") }), CSTARTCHEQUENO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTCHEQUENO") }), CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"), CLIENTNAME = BLLConverter.GetString(dr, "CLIENTNAME"), NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"), NENDCHEQNO = BLLConverter.GetInt64(dr, "NENDCHEQNO"), NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"), NTOTALCHEQUES = BLLConverter.GetInt32(dr, "NTOTALCHEQUES"), CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") }).ToList<ZoomClientOutwardSC>();
            return list;
        }

        /// <summary>
        /// Inward drill-down rows (vInvFlag 1), listing each book's slip range, slip count and
        /// allotment marker.
        /// </summary>
        private List<ZoomInwardChqBookSC> FilllistZoomInwardChqBookSC(System.Data.DataTable mDataTable)
        {
            List<ZoomInwardChqBookSC> list = new List<ZoomInwardChqBookSC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            list = (from dr in mDataTable.Rows.Cast<DataRow>() select new ZoomInwardChqBookSC { CSTARTSLIPNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NSTARTSLIPNO") }), CENDSLIPNO = string.Join("", new object[] { BLLConverter.GetString(dr, "CSLIPNO"), BLLConverter.GetInt64(dr, "NENDSLIPNO") }), CALLOTED = BLLConverter.GetString(dr, "CALLOTED"), NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"), NENDSLIPNO = BLLConverter.GetInt64(dr, "NENDSLIPNO"), NSTARTSLIPNO = BLLConverter.GetInt64(dr, "NSTARTSLIPNO"), NSLIP = BLLConverter.GetInt32(dr, "NSLIP"), CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") }).ToList<ZoomInwardChqBookSC>();
            return list;
        }

        /// <summary>
        /// Static book counter for getBalance; it is kept per thread, so concurrent callers do not
        /// share it.
        /// </summary>
        [ThreadStatic]
        private static long result = 0L;
        /// <summary>
        /// Previous client key shared by getBalance and GetBookBalance, so a call to one changes
        /// when the other resets.
        /// </summary>
        [ThreadStatic]
        private static string OldName = string.Empty;
        /// <summary>
        /// Previous slip book key for GetLotBookBalance, kept apart from OldName so the inventory
        /// balances do not disturb the client book count.
        /// </summary>
        [ThreadStatic]
        private static string OldLotName = string.Empty;
        /// <summary>
        /// Running balance shared by GetBookBalance and GetLotBookBalance; the inventory paths zero
        /// it before mapping, and the figures depend on that reset.
        /// </summary>
        [ThreadStatic]
        private static long lnBookbalance = 0L;

        
    }
}
