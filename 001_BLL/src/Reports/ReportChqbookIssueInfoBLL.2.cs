/*
 * Builds the cheque book and slip book reports at the business layer. Each public method creates a
 * DAL object with the stored user and fetches a DataTable or a reader. It then maps the rows into
 * model lists through the fill methods and wraps them in a ServiceResponse, mostly through
 * BLLCompressor.Serialize. Some figures run across rows: a per-client book sequence and a per-lot
 * book balance. These come from static counters that remember only the last group key, so they
 * depend on the order of rows and are shared by every instance. The fills that use them reset them
 * and hold mBalanceSync while their query runs. The zoom methods return the detail list for one
 * selected report row, and the mapper is chosen by a window type or a numeric flag.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;


using BLL.Reports;


using DAL.Reports;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using DAL;
#endregion

namespace BLL.Reports
{
    /// <summary>
    /// Instances hold only the current user. The running-count state lives in static fields, so it
    /// is shared by every instance and every caller in the process.
    /// </summary>
    public sealed class ReportChqbookIssueInfoBLL
    {
        /// <summary>
        /// Row counter returned by getBalance. It rises by one on each call and drops back to zero
        /// when the key changes.
        /// </summary>
        private static long result = 0;
        /// <summary>
        /// Last grouping key. Both getBalance and GetBookBalance write it, so calls to the two that
        /// alternate see each other's key as the previous group.
        /// </summary>
        private static string OldName = string.Empty;
        /// <summary>
        /// Last NSLIPBOOK key seen by GetLotBookBalance, kept apart from OldName. Nothing in this
        /// class clears it. A fill still starts each report from zero, because it zeroes
        /// lnBookbalance, and the first lot then starts at zero whether or not its key matches.
        /// </summary>
        private static string OldLotName = string.Empty;
        /// <summary>
        /// Running sum shared by GetBookBalance and GetLotBookBalance. The inventory fills and the
        /// InventoryMaintenance branch set it to zero before a report is built.
        /// </summary>
        private static long lnBookbalance = 0;
        /// <summary>
        /// Guards the shared counters and grouping keys above for the length of one fill.
        /// </summary>
        private static readonly object mBalanceSync = new object();
        /// <summary>
        /// User context handed to every DAL object this class creates.
        /// </summary>
        private UserSC CurrUserObject { get; set; }

        #region Constructor

        /// <summary>
        /// Only stores the user; no query runs until a report method is called.
        /// </summary>
        public ReportChqbookIssueInfoBLL(UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }
        #endregion

        #region Get Balance
        /// <summary>
        /// Returns the 1-based position of a row within its run of equal keys. Only the previous
        /// key is remembered, so for keys P, Q, P the results are 1, 1, 1: a key that comes back
        /// after a gap starts a new count. Callers must hold mBalanceSync and reset result and
        /// OldName first, as FillReportCheqbookIssueInfoSC does.
        /// </summary>
        public static Int64 getBalance(string NewName)
        {

            // A different key closes the previous run. The counter goes back to zero before the
            // increment below, so the first row of each run gets 1.
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;
            }
            result = result + 1;
            
            return result;
        }

        /// <summary>
        /// Adds lntotalbal to the shared running total and restarts the total when the key differs
        /// from OldName. With keys A, A, B and amounts 5, 3, 4 it returns 5, 8, 4.
        /// </summary>
        public Int64 GetBookBalance(string NewName, Int64 lntotalbal)
        {

            if (OldName != NewName)
            {
                lnBookbalance = 0;
                OldName = NewName;
            }
            lnBookbalance = lnBookbalance + lntotalbal;

            return lnBookbalance;
        }
        #endregion

        /// <summary>
        /// Per-lot running balance used by the inventory fills. Each row's net amount is added to
        /// lnBookbalance, and a new lot key restarts the sum. For book 7 with nets 10 and -3,
        /// followed by book 8 with 5, the results are 10, 7, 5. Rows of one lot must be adjacent,
        /// and callers hold mBalanceSync around the whole fill.
        /// </summary>
        public Int64 GetLotBookBalance(string NewName, Int64 lntotalbal)
        {
            // Zeroing before the add means the first row of a lot shows only its own net.
            if (OldLotName != NewName)
            {
                lnBookbalance = 0;
                OldLotName = NewName;
            }
            lnBookbalance = lnBookbalance + lntotalbal;

            return lnBookbalance;
        }
        #region Report CheqbookIssueInfo

        /// <summary>
        /// Get Client List
        /// </summary>
        /// <param name="vRCheqbookIssueInfoSC"></param>
        /// <returns></returns>
        public ServiceResponse GetSingleClientList(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC)
        {
            // Set inside the callback. It stays null if the DAL never invokes the callback or the
            // reader has no rows.
            List<SelectedClientSC> mSelectedClientSC = null;
            ReportChqbookIssueInfoDAL vReportChqbookIssueInfoDAL = null;
            vReportChqbookIssueInfoDAL = new ReportChqbookIssueInfoDAL(CurrUserObject);
            // The DAL hands the reader to this callback, so the mapping runs inside the call while
            // the reader is supplied, not after GetSingleClientList returns.
            vReportChqbookIssueInfoDAL.GetSingleClientList(vRCheqbookIssueInfoSC,
                (DbDataReader mReader) =>
                {
                    mSelectedClientSC = FillSelectedClientSC(mReader);
                });

            // An empty result gives null rather than a ServiceResponse, so callers must check for
            // null.
            if (mSelectedClientSC != null)
                return BLLCompressor.Serialize(ref mSelectedClientSC);
            else
                return null;
        }

        /// <summary>
        /// Runs the same DAL query as GetRptCheqBookIssueInfo but returns the raw DataTable, with
        /// no empty check, no mapping and no compression.
        /// </summary>
        public DataTable GetCheqbookIssueInfoData(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC)
        {
            DataTable mDataTable = null;
            ReportChqbookIssueInfoDAL vReportChqbookIssueInfoDAL = null;
            vReportChqbookIssueInfoDAL = new ReportChqbookIssueInfoDAL(CurrUserObject);
            mDataTable = vReportChqbookIssueInfoDAL.GetRptCheqBookIssueInfo(vRCheqbookIssueInfoSC);
            
            return mDataTable;
        }
        /// <summary>
        /// Get Report Data
        /// </summary>
        /// <param name="vRCheqbookIssueInfoSC"></param>
        /// <returns></returns>
        public ServiceResponse GetRptCheqBookIssueInfo(RCheqbookIssueInfoSC vRCheqbookIssueInfoSC)
        {
            DataTable mDataTable = null;
            ReportChqbookIssueInfoDAL vReportChqbookIssueInfoDAL = null;
            vReportChqbookIssueInfoDAL = new ReportChqbookIssueInfoDAL(CurrUserObject);
            mDataTable = vReportChqbookIssueInfoDAL.GetRptCheqBookIssueInfo(vRCheqbookIssueInfoSC);
            // A missing or empty table is reported through DALException.SendMessage with the "No
            // Data Found" message before any mapping.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");
            List<ReportCheqbookIssueInfoSC> mListReportCheqbookIssueInfoSC = new List<ReportCheqbookIssueInfoSC>();
            // The mapper fills NTotbk from the shared counters, so its output depends on the row
            // order the DAL returns.
            mListReportCheqbookIssueInfoSC = FillReportCheqbookIssueInfoSC(mDataTable);

            // The mapped list is passed by reference to BLLCompressor.Serialize to build the
            // response.
            return BLLCompressor.Serialize(ref mListReportCheqbookIssueInfoSC);
        }

        /// <summary>
        /// Fill FillReportCheqbookIssueInfoSC List from DataTable
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public static List<ReportCheqbookIssueInfoSC> FillReportCheqbookIssueInfoSC(DataTable vDataTable)
        {
            List<ReportCheqbookIssueInfoSC> mList = new List<ReportCheqbookIssueInfoSC>();
            // An empty table yields null rather than an empty list, and the counters are left
            // untouched.
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            // Rows are mapped in table order, and NTotbk depends on that order. getBalance numbers
            // consecutive rows per CClientBOID, so the table must come grouped by client. For
            // clients P, P, Q, NTotbk is 1, 2, 1. The count starts afresh for each fill.
            lock (mBalanceSync)
            {
            // Both counters are reset inside the lock, so numbering for this table starts at 1 no
            // matter what an earlier fill left behind.
            result = 0;
            OldName = string.Empty;
            // The LINQ query is deferred, and ToList runs it inside the lock, so every getBalance
            // call happens while mBalanceSync is held. If ToList ran outside the lock, another
            // fill could advance the same counters between rows.
            mList = (from DataRow dr in vDataTable.Rows
                     select new ReportCheqbookIssueInfoSC()
                     {
                         // CENDCHQ and CSTARTCHQ join the CSLIPNO text with the numeric cheque
                         // number: a prefix AB with NStartChq 1005 gives AB1005. NUsed adds the
                         // six usage columns, and NBalance is NLeaflets minus that sum. For
                         // example, 25 leaflets with 3, 2, 0, 1, 1, 0 used give NUsed 7 and
                         // NBalance 18. INDEX is derived from CClientBOID by BLLHelper.ApplyIndex.
                         CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),
                         CENDCHQ = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetDouble(dr, "NEndChq"),
                         CSTARTCHQ = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetDouble(dr, "NStartChq"),
                         INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CClientBOID")),
                         NBookNo = BLLConverter.GetInt64(dr, "NBookNo"),
                         CIssueDate = BLLConverter.GetString(dr, "CIssueDate"),
                         CClientBOID = BLLConverter.GetString(dr, "CClientBOID"),
                         CClientName = BLLConverter.GetString(dr, "CClientName"),
                         CBranch = BLLConverter.GetString(dr, "CBranch"),
                         NStartChq = BLLConverter.GetDouble(dr, "NStartChq"),
                         NEndChq = BLLConverter.GetDouble(dr, "NEndChq"),
                         NLeaflets = BLLConverter.GetDouble(dr, "NLeaflets"),
                         NOnMkt = BLLConverter.GetDouble(dr, "NOnMkt"),
                         NOffMkt = BLLConverter.GetDouble(dr, "NOffMkt"),
                         NInterDp = BLLConverter.GetDouble(dr, "NInterDp"),
                         NEarly = BLLConverter.GetDouble(dr, "NEarly"),
                         NStop = BLLConverter.GetDouble(dr, "NSTOP"),
                         NDistroy = BLLConverter.GetDouble(dr, "NDistroy"),
                         NUsed = BLLConverter.GetDouble(dr, "NOnMkt") + BLLConverter.GetDouble(dr, "NOffMkt") +
                                   BLLConverter.GetDouble(dr, "NInterDp") + BLLConverter.GetDouble(dr, "NEarly") +
                                   BLLConverter.GetDouble(dr, "NStop") + BLLConverter.GetDouble(dr, "NDistroy"),
                         NBalance = BLLConverter.GetDouble(dr, "NLeaflets") - (BLLConverter.GetDouble(dr, "NOnMkt") +
                                   BLLConverter.GetDouble(dr, "NOffMkt") + BLLConverter.GetDouble(dr, "NInterDp") + BLLConverter.GetDouble(dr, "NEarly") +
                                   BLLConverter.GetDouble(dr, "NStop") + BLLConverter.GetDouble(dr, "NDistroy")),
                         NTotbk = Convert.ToInt32(getBalance(BLLConverter.GetString(dr, "CClientBOID"))),

                         cchecker = BLLConverter.GetString(dr, "cchecker"),
                         cmaker = BLLConverter.GetString(dr, "cmaker"),
                         cshholdername = BLLConverter.GetString(dr, "cClientShName"),
                         cthholdername = BLLConverter.GetString(dr, "cClientThName"),
                         NTRANSACTIONID = BLLConverter.GetInt64(dr, "NTRANSACTIONID")

                     }).ToList();
            }
            return mList;
        }

        /// <summary>
        /// Fill SelectedClientSC List from DbDataReader
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<SelectedClientSC> FillSelectedClientSC(DbDataReader vDbDataReader)
        {
            List<SelectedClientSC> mResult = null;
            // A reader with no rows returns null before any enumeration.
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            // Enumerating the reader reads forward through every row once, so the reader can't be
            // read again afterwards. nFirmnumber is read from the column nfirmnumber.
            mResult = (from DbDataRecord dr in vDbDataReader
                       select new SelectedClientSC()
                       {
                           cClientBoId = ReaderHelper.GetString(dr, "cClientBoId"),
                           cClientName = ReaderHelper.GetString(dr, "cClientName"),
                           cBranchCode = ReaderHelper.GetString(dr, "cBranchCode"),
                           cFamilyCode = ReaderHelper.GetString(dr, "cFamilyCode"),
                           nFirmnumber = ReaderHelper.GetInt32(dr, "nfirmnumber")
                       }).ToList();
            return mResult;
        }
        #endregion


        #region ReportCheckBookMaster


        /// <summary>
        /// Dispatches on vWindowType. Each branch builds one ReportChequeBookMasterDAL, loads a
        /// table, maps it with the matching fill method and adds that list to objContainer.
        /// Inventory_Maintenance and ChequeBookIssuetoPoa return early through SerializationHelper
        /// for Pdf or CrystalViewer output; every other path ends in BLLCompressor.Serialize. A
        /// window type that matches no branch returns an empty container.
        /// </summary>
        public ServiceResponse GetReportCheckBookMaster(RCheqbookIssueInfoSC vReportCheckBookMasterParam, WindowType vWindowType)
        {
            DataTable mDataTable = null;

            // Each matched branch adds exactly one list to this container.
            ListContainer objContainer = new ListContainer();
            ReportChequeBookMasterDAL vReportChequeBookMasterDAL = null;

            if (vWindowType == WindowType.Inventory_Maintenance)
            {
                vReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObject);
                // This branch passes firm number and date range directly and always uses the
                // mapper that subtracts destroyed books. It sends no empty-result message, so an
                // empty table puts a null list in the container.
                mDataTable = vReportChequeBookMasterDAL.GetRptLotWiseInventMaintainData(Convert.ToInt64(vReportCheckBookMasterParam.NFIRMNUMBER), vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE);
                List<ReportDISInventoryMaintenanceSC> mDISInventoryMaintenanceSC = FilllistReportDISInventoryMaintenanceSC(mDataTable);
                objContainer.Add(mDISInventoryMaintenanceSC);
                // For Pdf and CrystalViewer the container goes through SerializationHelper into
                // DataStream and is returned here. Other output types fall through to
                // BLLCompressor at the end.
                if (vReportCheckBookMasterParam.REPORTOUTPUTTYPE == ReportOutputType.Pdf || vReportCheckBookMasterParam.REPORTOUTPUTTYPE == ReportOutputType.CrystalViewer)
                {
                    ServiceResponse vSvrespDownload_TMP = new ServiceResponse();
                    vSvrespDownload_TMP.DataStream = SerializationHelper.Serialize(objContainer);
                    return vSvrespDownload_TMP;
                }
            }
            else if (vWindowType == WindowType.ChequeStopPoaRegister)
            {
                vReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObject);
                mDataTable = vReportChequeBookMasterDAL.GetRptPoaChqBookStopRegData(vReportCheckBookMasterParam);
                // Each branch from here on reports an empty result with the same message before
                // mapping.
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                List<RptChqStopPoaRegSC> mRptChqStopPoaRegSC = FillListRptChqStopPoaRegSC(mDataTable);
                objContainer.Add(mRptChqStopPoaRegSC);
            }
            else if (vWindowType == WindowType.SlipBookSummary)
            {
                vReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObject);
                mDataTable = vReportChequeBookMasterDAL.GetRptSlipBookSummaryData(vReportCheckBookMasterParam);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                // Slip book summary rows are mapped into ReportChqInwardDetSC by
                // FillListSlipBookSummarySC.
                List<ReportChqInwardDetSC> mReportChqInwardDetSC = FillListSlipBookSummarySC(mDataTable);
                objContainer.Add(mReportChqInwardDetSC);
            }
            else if (vWindowType == WindowType.ChequeStopRegister)
            {
                vReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObject);
                mDataTable = vReportChequeBookMasterDAL.GetRptChqBookStopRegData(vReportCheckBookMasterParam);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                List<RptChqStopRegSC> mRptChqStopRegSC = FillListRptChqStopRegSC(mDataTable);
                objContainer.Add(mRptChqStopRegSC);
            }
            else if (vWindowType == WindowType.ChequeBookIssuetoPoa)
            {
                vReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObject);
                mDataTable = vReportChequeBookMasterDAL.GetRptChqBookIssueToPoaData(vReportCheckBookMasterParam);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                List<RptPoaIssueChqBookSC> mRptPoaIssueChqBookSC = FillListRptPoaIssueChqBookSC(mDataTable);
                objContainer.Add(mRptPoaIssueChqBookSC);
                // Same early return for Pdf and CrystalViewer as in the Inventory_Maintenance
                // branch.
                if (vReportCheckBookMasterParam.REPORTOUTPUTTYPE == ReportOutputType.Pdf || vReportCheckBookMasterParam.REPORTOUTPUTTYPE == ReportOutputType.CrystalViewer)
                {
                    ServiceResponse vSvrespDownload_TMP = new ServiceResponse();
                    vSvrespDownload_TMP.DataStream = SerializationHelper.Serialize(objContainer);
                    return vSvrespDownload_TMP;
                }
            }
            else if (vWindowType == WindowType.ChequeSlipPendingInString)
            {
                vReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObject);
                mDataTable = vReportChequeBookMasterDAL.GetRptSlipBookPendingSummaryData(vReportCheckBookMasterParam);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                List<ReportChqSlipDetNotAllotSC> mReportChqSlipDetNotAllotSC = FillListReportChqSlipDetNotAllotSC(mDataTable);
                objContainer.Add(mReportChqSlipDetNotAllotSC);
            }
            else if (vWindowType == WindowType.ChequeSuspension)
            {
                vReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObject);
                mDataTable = vReportChequeBookMasterDAL.GetRptChqNotAllotedData(vReportCheckBookMasterParam);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                List<ReportChqNotAllotedSC> mReportChqNotAllotedSC = new List<ReportChqNotAllotedSC>();
                mReportChqNotAllotedSC = FillListReportChqNotAllotedSC(mDataTable);
                objContainer.Add(mReportChqNotAllotedSC);
            }
            else if (vWindowType == WindowType.InventoryMaintenance)
            {
                vReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObject);
                // InventoryMaintenance, without the underscore, is a different enum member from
                // Inventory_Maintenance above and calls the all-lots DAL query.
                mDataTable = vReportChequeBookMasterDAL.GetRptAllInventMaintainData(Convert.ToInt64(vReportCheckBookMasterParam.NFIRMNUMBER), vReportCheckBookMasterParam.DFROMDATE, vReportCheckBookMasterParam.DTODATE);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                // Both mappers also clear this total inside mBalanceSync, so each lot balance
                // starts from zero either way.
                lnBookbalance = 0;
                List<ReportDISInventoryMaintenanceSC> mDISInventoryMaintenanceSC = new List<ReportDISInventoryMaintenanceSC>();
                // A CINCLUDEDISTROY of "Y" subtracts NTOTDISTROY from each row's net; any other
                // value, null included, leaves destroyed books in. With 100 inward, 30 outward, 10
                // branch outward, 5 POA outward and 5 destroyed, the row net is 50 with "Y" and 55
                // otherwise.
                if (vReportCheckBookMasterParam.CINCLUDEDISTROY == "Y")
                    mDISInventoryMaintenanceSC = FilllistReportDISInventoryMaintenanceSC(mDataTable);
                else
                    mDISInventoryMaintenanceSC = FilllistReportDISInventoryMaintenanceExcludeDistroySC(mDataTable);
                objContainer.Add(mDISInventoryMaintenanceSC);
            }

            // Compressed response for every branch that did not return early, including an
            // unmatched window type.
            return BLLCompressor.Serialize(ref objContainer);
        }

        #region FillListMethod

        /// <summary>
        /// Maps rows for the ChequeStopPoaRegister window. CSTARTCHEQUENO and CENDCHEQNO put
        /// CSLIPNO in front of the numeric cheque numbers, and an empty table gives null.
        /// </summary>
        private List<RptChqStopPoaRegSC> FillListRptChqStopPoaRegSC(DataTable vDataTable)
        {

            List<RptChqStopPoaRegSC> mResult = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            mResult = (from DataRow dr in vDataTable.Rows
                       select new RptChqStopPoaRegSC()
                       {
                           CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),
                           CENDCHEQNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDCHEQUENO"),
                           CSTARTCHEQUENO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                           CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                           CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                           COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),
                           CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                           DSTOPPEDDATE = BLLConverter.GetDateTime(dr, "DSTOPPEDDATE"),
                           NENDCHEQUENO = BLLConverter.GetInt64(dr, "NENDCHEQUENO"),
                           NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                           NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO")

                       }).ToList();
            return mResult;
        }

        /// <summary>
        /// Slip ranges are built as CSLIPNO plus NSTARTSLIPNO or NENDSLIPNO, and the book and slip
        /// counts are copied as read.
        /// </summary>
        private List<ReportChqInwardDetSC> FillListSlipBookSummarySC(DataTable vDataTable)
        {

            List<ReportChqInwardDetSC> mResult = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            mResult = (from DataRow dr in vDataTable.Rows
                       select new ReportChqInwardDetSC()
                       {
                           CSTARTSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTSLIPNO"),
                           CENDSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDSLIPNO"),
                           CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),
                           DINWARDDATE = BLLConverter.GetDateTime(dr, "DINWARDDATE"),
                           COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),
                           NENDBOOKNO = BLLConverter.GetInt32(dr, "NENDBOOKNO"),
                           NENDSLIPNO = BLLConverter.GetInt64(dr, "NENDSLIPNO"),
                           NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                           NNOOFSLIPSPERBOOK = BLLConverter.GetInt32(dr, "NNOOFSLIPSPERBOOK"),
                           NOOFBOOKS = BLLConverter.GetInt32(dr, "NOOFBOOKS"),
                           NOOFSLIP = BLLConverter.GetInt32(dr, "NOOFSLIP"),
                           NSTARTBOOKNO = BLLConverter.GetInt32(dr, "NSTARTBOOKNO"),
                           NSTARTSLIPNO = BLLConverter.GetInt64(dr, "NSTARTSLIPNO")

                       }).ToList();
            return mResult;
        }

        /// <summary>
        /// Same shape as FillListRptChqStopPoaRegSC, with CCLIENTBOID and CCLIENTNAME in place of
        /// CACCOUNTNAME and CMASTERPOAID.
        /// </summary>
        private List<RptChqStopRegSC> FillListRptChqStopRegSC(DataTable vDataTable)
        {

            List<RptChqStopRegSC> mResult = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            mResult = (from DataRow dr in vDataTable.Rows
                       select new RptChqStopRegSC()
                       {
                           CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),
                           CENDCHEQNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDCHEQUENO"),
                           CSTARTCHEQUENO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                           CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                           CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                           COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),
                           CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                           DSTOPPEDDATE = BLLConverter.GetDateTime(dr, "DSTOPPEDDATE"),
                           NENDCHEQUENO = BLLConverter.GetInt64(dr, "NENDCHEQUENO"),
                           NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                           NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO")





                       }).ToList();
            return mResult;
        }

        /// <summary>
        /// Integer columns are read as Int32, added or subtracted in Int32, and only then widened
        /// to Int64. NUSED adds NONMRK, NOFFMRK, NINTERDEPOSITORY and NEARLYPAY, and NTOTAL is
        /// NTOTALCHEQUES minus that sum. For example, 20 cheques with 4, 1, 0, 2 give NUSED 7 and
        /// NTOTAL 13.
        /// </summary>
        private List<RptPoaIssueChqBookSC> FillListRptPoaIssueChqBookSC(DataTable vDataTable)
        {

            List<RptPoaIssueChqBookSC> mResult = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            mResult = (from DataRow dr in vDataTable.Rows
                       select new RptPoaIssueChqBookSC()
                       {
                           CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),
                           CSTARTCHEQUENO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                           CENDCHEQUENO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDCHEQUENO"),
                           CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                           NEARLYPAY = Convert.ToInt64(BLLConverter.GetInt32(dr, "NEARLYPAY")),
                           DISSUEDON = BLLConverter.GetDateTime(dr, "DISSUEDON"),
                           CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                           NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"),
                           NENDCHEQUENO = BLLConverter.GetInt64(dr, "NENDCHEQUENO"),
                           NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                           NTOTALCHEQUES = Convert.ToInt64(BLLConverter.GetInt32(dr, "NTOTALCHEQUES")),
                           NINTERDEPOSITORY = Convert.ToInt64(BLLConverter.GetInt32(dr, "NINTERDEPOSITORY")),
                           NOFFMRK = Convert.ToInt64(BLLConverter.GetInt32(dr, "NOFFMRK")),
                           NONMRK = Convert.ToInt64(BLLConverter.GetInt32(dr, "NONMRK")),
                           NUSED = Convert.ToInt64(BLLConverter.GetInt32(dr, "NONMRK") + BLLConverter.GetInt32(dr, "NOFFMRK") + BLLConverter.GetInt32(dr, "NINTERDEPOSITORY") + BLLConverter.GetInt32(dr, "NEARLYPAY")),
                           NTOTAL = Convert.ToInt64(BLLConverter.GetInt32(dr, "NTOTALCHEQUES") - (BLLConverter.GetInt32(dr, "NONMRK") + BLLConverter.GetInt32(dr, "NOFFMRK") + BLLConverter.GetInt32(dr, "NINTERDEPOSITORY") + BLLConverter.GetInt32(dr, "NEARLYPAY"))),
                           COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),
                           CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                           NTRANSACTIONID = BLLConverter.GetInt64(dr, "NTRANSACTIONID")
                       }).ToList();
            return mResult;
        }

        /// <summary>
        /// Maps rows for the ChequeSlipPendingInString window. The start and end slip strings are
        /// built the same way as in the other mappers.
        /// </summary>
        private List<ReportChqSlipDetNotAllotSC> FillListReportChqSlipDetNotAllotSC(DataTable vDataTable)
        {

            List<ReportChqSlipDetNotAllotSC> mResult = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            mResult = (from DataRow dr in vDataTable.Rows
                       select new ReportChqSlipDetNotAllotSC()
                       {
                           CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),
                           CSTARTSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTSLIPNO"),
                           CENDSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDSLIPNO"),
                           CSLIPBOOKTAG = BLLConverter.GetString(dr, "CSLIPBOOKTAG"),
                           NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"),
                           NENDSLIPNO = BLLConverter.GetInt64(dr, "NENDSLIPNO"),
                           NOOFSLIPS = BLLConverter.GetInt32(dr, "NOOFSLIPS"),
                           NSTARTSLIPNO = BLLConverter.GetInt64(dr, "NSTARTSLIPNO")

                       }).ToList();
            return mResult;
        }

        /// <summary>
        /// Rows for the ChequeSuspension window; NSLIPTOT is read as Int32 and widened to Int64.
        /// </summary>
        private List<ReportChqNotAllotedSC> FillListReportChqNotAllotedSC(DataTable vDataTable)
        {

            List<ReportChqNotAllotedSC> mResult = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            mResult = (from DataRow dr in vDataTable.Rows
                       select new ReportChqNotAllotedSC()
                       {
                           CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),
                           CSTARTSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTSLIPNO"),
                           CENDSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDSLIPNO"),
                           NSTARTSLIPNO = BLLConverter.GetInt64(dr, "NSTARTSLIPNO"),
                           CPOATAG = BLLConverter.GetString(dr, "CPOATAG"),
                           NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"),
                           NENDSLIPNO = BLLConverter.GetInt64(dr, "NENDSLIPNO"),
                           NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                           NSLIPTOT = Convert.ToInt64(BLLConverter.GetInt32(dr, "NSLIPTOT"))

                       }).ToList();
            return mResult;
        }

        ///<summary>
        /// FillList
        ///</summary>
        private List<ZoomRptPoaIssueChqBookSC> FilllistZoomRptPoaIssueChqBookSC(DataTable vDataTable)
        {

            // Used by GetPoaIssueZoomData. Some properties read differently named columns:
            // INSTRUCTIONTYPE fills CINSTRUCTIONTYPE and ISINNAME fills CISINNAME, so renaming
            // those query columns needs a matching change here.
            List<ZoomRptPoaIssueChqBookSC> mResult = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            mResult = (from DataRow dr in vDataTable.Rows
                       select new ZoomRptPoaIssueChqBookSC()
                       {
                           CINSTRUCTIONTYPE = BLLConverter.GetString(dr, "INSTRUCTIONTYPE"),
                           CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                           CISINNAME = BLLConverter.GetString(dr, "ISINNAME"),
                           DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                           DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                           NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                           NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO")

                       }).ToList();
            return mResult;
        }


        ///<summary>
        /// FillList
        ///</summary>
        private List<ReportDISInventoryMaintenanceSC> FilllistReportDISInventoryMaintenanceSC(DataTable vDataTable)
        {

            List<ReportDISInventoryMaintenanceSC> mResult = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            lock (mBalanceSync)
            {
            // Zeroing lnBookbalance inside the lock is enough to start the first lot at zero, even
            // if OldLotName still holds that lot's key from an earlier fill.
            lnBookbalance = 0;
            mResult = (from DataRow dr in vDataTable.Rows
                       select new ReportDISInventoryMaintenanceSC()
                       {
                           // NBALANCE is the running net per NSLIPBOOK. Each row contributes
                           // NTOTINWARD minus NTOTOUTWARD, NTOTOUTWARDBRANCH, NTOTOUTWARDPOA and
                           // NTOTDISTROY, and GetLotBookBalance adds that to the lot's total. The
                           // NSLIPBOOK value, as a string, is the grouping key, and ToList runs
                           // all of this while the lock is held.
                           DINWARDDATE = BLLConverter.GetDateTime(dr, "DINWARDDATE"),
                           NBALANCE = GetLotBookBalance(BLLConverter.TryGetInt32(dr, "NSLIPBOOK").ToString(), Convert.ToInt64(BLLConverter.GetInt64(dr, "NTOTINWARD") - (BLLConverter.GetInt64(dr, "NTOTOUTWARD") + BLLConverter.GetInt64(dr, "NTOTOUTWARDBRANCH") + BLLConverter.GetInt64(dr, "NTOTOUTWARDPOA") + BLLConverter.GetInt64(dr, "NTOTDISTROY")))),
                           NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),
                           NTOTDISTROY = BLLConverter.GetNullableInt64(dr, "NTOTDISTROY"),
                           NTOTINWARD = BLLConverter.GetNullableInt64(dr, "NTOTINWARD"),
                           NTOTOUTWARD = BLLConverter.GetNullableInt64(dr, "NTOTOUTWARD"),
                           NTOTOUTWARDBRANCH = BLLConverter.GetNullableInt64(dr, "NTOTOUTWARDBRANCH"),
                           NTOTOUTWARDPOA = BLLConverter.GetNullableInt64(dr, "NTOTOUTWARDPOA"),
                           NSLIPBOOK = Convert.ToInt64(BLLConverter.TryGetInt32(dr, "NSLIPBOOK"))
                       }).ToList();
            }
            return mResult;
        }

        ///<summary>
        /// FillList
        ///</summary>
        private List<ReportDISInventoryMaintenanceSC> FilllistReportDISInventoryMaintenanceExcludeDistroySC(DataTable vDataTable)
        {

            List<ReportDISInventoryMaintenanceSC> mResult = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            lock (mBalanceSync)
            {
            lnBookbalance = 0;
            mResult = (from DataRow dr in vDataTable.Rows
                       select new ReportDISInventoryMaintenanceSC()
                       {
                           // Same as the include-destroy mapper except that NTOTDISTROY is left
                           // out of the net. It is still copied into the row, so the shown
                           // NBALANCE no longer equals inward minus every listed outflow.
                           DINWARDDATE = BLLConverter.GetDateTime(dr, "DINWARDDATE"),
                           NBALANCE = GetLotBookBalance(BLLConverter.TryGetInt32(dr, "NSLIPBOOK").ToString(), Convert.ToInt64(BLLConverter.GetInt64(dr, "NTOTINWARD") - (BLLConverter.GetInt64(dr, "NTOTOUTWARD") + BLLConverter.GetInt64(dr, "NTOTOUTWARDBRANCH") + BLLConverter.GetInt64(dr, "NTOTOUTWARDPOA")))),
                           NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),
                           NTOTDISTROY = BLLConverter.GetNullableInt64(dr, "NTOTDISTROY"),
                           NTOTINWARD = BLLConverter.GetNullableInt64(dr, "NTOTINWARD"),
                           NTOTOUTWARD = BLLConverter.GetNullableInt64(dr, "NTOTOUTWARD"),
                           NTOTOUTWARDBRANCH = BLLConverter.GetNullableInt64(dr, "NTOTOUTWARDBRANCH"),
                           NTOTOUTWARDPOA = BLLConverter.GetNullableInt64(dr, "NTOTOUTWARDPOA"),
                           NSLIPBOOK = Convert.ToInt64(BLLConverter.TryGetInt32(dr, "NSLIPBOOK"))
                       }).ToList();
            }
            return mResult;
        }



        ///<summary>
        /// FillList
        ///</summary>
        private List<ZoomDistroySC> FilllistZoomDistroySC(DataTable mDataTable)
        {
            List<ZoomDistroySC> mZoomRut = new List<ZoomDistroySC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            // Serves vInvFlag 5. The cheque range strings are CSLIPNO plus NSTARTCHEQUENO and
            // NENDCHEQNO; this query names the end column NENDCHEQNO, not NENDCHEQUENO.
            mZoomRut = (from DataRow dr in mDataTable.Rows
                        select new ZoomDistroySC()
                        {
                            CENDCHEQNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDCHEQNO"),
                            CSTARTCHEQUENO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                            NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"),
                            NENDCHEQNO = BLLConverter.GetInt64(dr, "NENDCHEQNO"),
                            NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                            NTOTALCHEQUES = BLLConverter.GetInt32(dr, "NTOTALCHEQUES"),
                            CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO")
                        }).ToList();
            return mZoomRut;
        }



        ///<summary>
        /// FillList
        ///</summary>
        private List<ZoomPOAOutwardSC> FillLIstZoomPOAOutwardSC(DataTable mDataTable)
        {
            List<ZoomPOAOutwardSC> mZoomRut = new List<ZoomPOAOutwardSC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            // Serves vInvFlag 4 and reads the same columns as the destroy zoom.
            mZoomRut = (from DataRow dr in mDataTable.Rows
                        select new ZoomPOAOutwardSC()
                        {
                            CENDCHEQNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDCHEQNO"),
                            CSTARTCHEQUENO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                            NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"),
                            NENDCHEQNO = BLLConverter.GetInt64(dr, "NENDCHEQNO"),
                            NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                            NTOTALCHEQUES = BLLConverter.GetInt32(dr, "NTOTALCHEQUES"),
                            CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO")
                        }).ToList();
            return mZoomRut;
        }



        ///<summary>
        /// FillList
        ///</summary>
        private List<ZoomBranchOutwardSC> FillListZoomBranchOutwardSC(DataTable mDataTable)
        {
            List<ZoomBranchOutwardSC> mZoomRut = new List<ZoomBranchOutwardSC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            // Serves vInvFlag 3. It carries CBRANCHCODE and CLIENTNAME but no book number.
            mZoomRut = (from DataRow dr in mDataTable.Rows
                        select new ZoomBranchOutwardSC()
                        {
                            CENDCHEQNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDCHEQNO"),
                            CSTARTCHEQUENO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                            CLIENTNAME = BLLConverter.GetString(dr, "CLIENTNAME"),
                            NENDCHEQNO = BLLConverter.GetInt64(dr, "NENDCHEQNO"),
                            NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                            NTOTALCHEQUES = BLLConverter.GetInt32(dr, "NTOTALCHEQUES"),
                            CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO")
                        }).ToList();
            return mZoomRut;
        }



        ///<summary>
        /// FillList
        ///</summary>
        private List<ZoomClientOutwardSC> FillLIstZoomClientOutwardSC(DataTable mDataTable)
        {
            List<ZoomClientOutwardSC> mZoomRut = new List<ZoomClientOutwardSC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            // Serves vInvFlag 2, with CCLIENTBOID, CLIENTNAME and NBOOKNUMBER alongside the cheque
            // range.
            mZoomRut = (from DataRow dr in mDataTable.Rows
                        select new ZoomClientOutwardSC()
                        {
                            CENDCHEQNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDCHEQNO"),
                            CSTARTCHEQUENO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CLIENTNAME = BLLConverter.GetString(dr, "CLIENTNAME"),
                            NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"),
                            NENDCHEQNO = BLLConverter.GetInt64(dr, "NENDCHEQNO"),
                            NSTARTCHEQUENO = BLLConverter.GetInt64(dr, "NSTARTCHEQUENO"),
                            NTOTALCHEQUES = BLLConverter.GetInt32(dr, "NTOTALCHEQUES"),
                            CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO")
                        }).ToList();
            return mZoomRut;
        }



        ///<summary>
        /// FillList
        ///</summary>
        private List<ZoomInwardChqBookSC> FilllistZoomInwardChqBookSC(DataTable mDataTable)
        {

            List<ZoomInwardChqBookSC> mZoomRut = new List<ZoomInwardChqBookSC>();
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            mZoomRut = (from DataRow dr in mDataTable.Rows
                        select new ZoomInwardChqBookSC()
                        {
                            // Serves vInvFlag 1. Its ranges use the slip columns NSTARTSLIPNO and
                            // NENDSLIPNO instead of cheque columns.
                            CSTARTSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NSTARTSLIPNO"),
                            CENDSLIPNO = BLLConverter.GetString(dr, "CSLIPNO") + BLLConverter.GetInt64(dr, "NENDSLIPNO"),
                            CALLOTED = BLLConverter.GetString(dr, "CALLOTED"),
                            NBOOKNUMBER = BLLConverter.GetInt64(dr, "NBOOKNUMBER"),
                            NENDSLIPNO = BLLConverter.GetInt64(dr, "NENDSLIPNO"),
                            NSTARTSLIPNO = BLLConverter.GetInt64(dr, "NSTARTSLIPNO"),
                            NSLIP = BLLConverter.GetInt32(dr, "NSLIP"),
                            CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO")

                        }).ToList();
            return mZoomRut;
        }



        #endregion

        #region  Refresh Grd RptPoaIssueChqBook

        /// <summary>
        /// send poa master info
        /// </summary>
        /// <param name="vRptPoaIssueChqBookSC"></param>
        /// <param name="vOption"></param>
        /// <returns></returns>
        public ServiceResponse GetPoaIssueZoomData(RptPoaIssueChqBookSC vRptPoaIssueChqBookSC, string vOption)
        {
            DataTable mDataTable = null;
            ListContainer objContainer = new ListContainer();
            ReportChequeBookMasterDAL mReportChequeBookMasterDAL = null;
            mReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObject);
            // The zoom is keyed on the selected row's firm, CMASTERPOAID and cheque range, and
            // vOption is passed to the DAL unchanged.
            mDataTable = mReportChequeBookMasterDAL.GetPoaIssueZoomData(vRptPoaIssueChqBookSC.NFIRMNUMBER, vRptPoaIssueChqBookSC.CMASTERPOAID, vRptPoaIssueChqBookSC.NSTARTCHEQUENO, vRptPoaIssueChqBookSC.NENDCHEQUENO, vOption);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            // The mapped list becomes the single entry of the compressed container.
            List<ZoomRptPoaIssueChqBookSC> mZoomRptPoaIssueChqBookSC = FilllistZoomRptPoaIssueChqBookSC(mDataTable);
            objContainer.Add(mZoomRptPoaIssueChqBookSC);
            return BLLCompressor.Serialize(ref objContainer);

        }


        #endregion

        #region Refresh zoom Distroy and inventory mut
        /// <summary>
        /// Detail lookup for one inventory row. Firm, NFLAG, NSLIPBOOK and DINWARDDATE come from
        /// the selected row, and vInvFlag both goes to the DAL and picks the mapper. A flag outside
        /// 1 to 5 still queries the DAL but returns an empty container.
        /// </summary>
        public ServiceResponse GetRptAllInventMaintainDataZoom(ReportDISInventoryMaintenanceSC vReportDISInventoryMaintenanceSC, int vInvFlag)
        {
            ListContainer objContainer = new ListContainer();

            ReportChequeBookMasterDAL mReportDISInventoryMaintenanceSC = new ReportChequeBookMasterDAL(CurrUserObject);
            DataTable mDataTable = mReportDISInventoryMaintenanceSC.GetRptAllInventMaintainDataZoom(Convert.ToInt64(vReportDISInventoryMaintenanceSC.NFIRMNUMBER), vInvFlag, vReportDISInventoryMaintenanceSC.DINWARDDATE, vReportDISInventoryMaintenanceSC.NFLAG, vReportDISInventoryMaintenanceSC.NSLIPBOOK);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            if (vInvFlag == 1)// Inward
            {
                List<ZoomInwardChqBookSC> mZoomInwardChqBookSC = FilllistZoomInwardChqBookSC(mDataTable);
                objContainer.Add(mZoomInwardChqBookSC);
            }
            else if (vInvFlag == 2)// Client
            {
                List<ZoomClientOutwardSC> mZoomClientOutwardSC = FillLIstZoomClientOutwardSC(mDataTable);
                objContainer.Add(mZoomClientOutwardSC);
            }
            else if (vInvFlag == 3)// Branch
            {
                List<ZoomBranchOutwardSC> mZoomBranchOutwardSC = FillListZoomBranchOutwardSC(mDataTable);
                objContainer.Add(mZoomBranchOutwardSC);
            }
            else if (vInvFlag == 4)// POA
            {
                List<ZoomPOAOutwardSC> mZoomPOAOutwardSC = FillLIstZoomPOAOutwardSC(mDataTable);
                objContainer.Add(mZoomPOAOutwardSC);
            }
            else if (vInvFlag == 5)// Distroy
            {
                List<ZoomDistroySC> mZoomDistroySC = FilllistZoomDistroySC(mDataTable);
                objContainer.Add(mZoomDistroySC);
            }

            // At most one list was added above; the container is compressed and returned.
            return BLLCompressor.Serialize(ref objContainer);
        }
       #endregion


        #endregion
    }
}
