/*
 * Serves lookup and selection data to report screens and writes HTML report fragments to a
 * temporary folder. The data methods each build a DAL object from the current user, fetch a
 * DataSet or DataTable, and turn its rows into model lists with the static Fill helpers. They
 * return those lists serialized by BLLCompressor inside a ServiceResponse. GetOtherDetailsList and
 * GetNewClientDetailsList switch on the caller's report type to choose the DAL query, and
 * GetOtherDetailsList switches again in FillOtherDetailsList to choose the column mapping, so the
 * two switches must be kept in step. The user object given to the constructor is the only state
 * the instance holds, and it is handed to every DAL constructor.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using DAL;
using DAL.Reports;
using DAL.MISReport;
using DAL.Masters;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Transactions;
using DAL.Utilities;
using System.IO;


namespace BLL.Reports
{
    /// <summary>
    /// Business-layer entry point for shared report data. Instances carry no state except the user
    /// object, so one instance can serve any number of these calls in any order.
    /// </summary>
    public sealed class ReportCommonBLL
    {
        #region Private Properties
        /// <summary>
        /// Set only by the constructor and passed to each DAL and BLL object created here, so every
        /// query runs with the same user context.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion



        #region Constructors
        /// <summary>
        /// Stores the caller's user object as given, without a null check. Any problem with it
        /// shows up later, when the DAL objects receive it.
        /// </summary>
        public ReportCommonBLL(UserSC vCurrUserObj)
        {

            CurrUserObj = vCurrUserObj;
        }

        #endregion

        /// <summary>
        /// Writes each string in the list as its own .html file in the temporary report folder.
        /// Characters 1 to 16 of each string are the file name, and everything from index 24 on is
        /// the file body; characters 0 and 17 to 23 are not used. A string shorter than 17
        /// characters makes the name Substring throw, and one shorter than 24 makes the body
        /// Substring throw. A file already written for an earlier string is left in place when a
        /// later one fails.
        /// </summary>
        public ServiceResponse DigitalWrite(List<string> mstring )
        {
            // This base path is joined to file names by plain string concatenation, not
            // Path.Combine. GetReportFilePath checks against the directory that this same
            // concatenation produces, so the path must stay in the form the helper expects.
            var path = BLLPathHelper.TempReportLocation;
            for (var i = 0; i < mstring.Count; i++)
            {
                // Example: for a 30-character string, Substring(1, 16) takes the characters at
                // index 1 through 16 as the name. With a base of C:\Temp\ and the name
                // ABCDEFGHIJKLMNOP, the target becomes C:\Temp\ABCDEFGHIJKLMNOP.html, provided the
                // name passes the folder check.
                var vCDSLDPFilePath = GetReportFilePath(path, mstring[i].Substring(1, 16));
                // Any existing file with the same name is removed first, so two strings that share
                // a 16-character name leave only the body of the later one.
                if (System.IO.File.Exists(vCDSLDPFilePath))
                {
                    System.IO.File.Delete(vCDSLDPFilePath);
                }
                // WriteAllText writes in UTF-8 without a byte-order mark. The body is the tail of
                // the string from index 24, so a 30-character string yields a six-character file.
                System.IO.File.WriteAllText(vCDSLDPFilePath, mstring[i].Substring(24));
                
            }
            // The caller always receives null here, never a ServiceResponse, even when every file
            // was written.
            return null;
        }

        /// <summary>
        /// Builds base + name + ".html" and throws ArgumentException unless that file sits directly
        /// in the same directory as a probe file named report.html under the same base. Example:
        /// with base C:\Temp\, name ABC gives C:\Temp\ABC.html, whose directory C:\Temp matches, so
        /// the path is returned. Name ..\ABC resolves to C:\ABC.html, whose directory C:\ does not
        /// match, so the call throws. A name containing a sub-folder such as x\ABC also fails,
        /// because its directory is C:\Temp\x.
        /// </summary>
        private static string GetReportFilePath(string vBasePath, string vFileName)
        {
            var vFilePath = $"{vBasePath}{vFileName}.html";
            // The probe file gives the directory that a plain, separator-free file name would land
            // in. Path.GetFullPath resolves any relative base against the process's current
            // directory.
            var vBaseDirectory = Path.GetDirectoryName(Path.GetFullPath($"{vBasePath}report.html"));
            // Only the directory parts of both resolved paths are compared, ignoring case. A name
            // that only changes the file part passes, and any name whose resolved parent differs
            // is rejected.
            if (!string.Equals(Path.GetDirectoryName(Path.GetFullPath(vFilePath)), vBaseDirectory, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid report file name.", nameof(vFileName));
            // Returns the unresolved concatenated string, not the full path. Relative bases
            // therefore stay relative when the file is created.
            return vFilePath;
        }
        /// <summary>
        /// Gathers company print settings, bill-date rows and sort categories for one firm and
        /// financial period with a single DAL call. The three lists are packed into one
        /// ListContainer in a fixed order: company settings, then dates, then sort categories.
        /// </summary>
        public ServiceResponse GetCompanyAddrData(int p_nfirmnumber, string p_dStartFinancialdate, string p_dendFinancialdate, ReportNames vReportNames, int p_ncatcd)
        {
            ReportGlobBillBLL vReportGlobBillBLL = null;
            ServiceResponse vServiceResponse = null;
            DataSet mDataSet = null;
            ListContainer vListContainer = null;
            List<CompanySC> mCompanySC = null;
            List<ReportDateSC> mBillDateSC = null;
            List<GeneralCategorySC> mBoSort = null;
            vReportGlobBillBLL = new ReportGlobBillBLL(CurrUserObj);
            ReportCommonDAL vReportGlobBillDAL = null;
            vListContainer = new ListContainer();
            vReportGlobBillDAL = new ReportCommonDAL(CurrUserObj);
            // The report name and category code are passed straight through. This one call
            // supplies all three tables read below.
            mDataSet = new ReportCommonDAL(CurrUserObj).GetCompanyParameterSetting(p_nfirmnumber, p_dStartFinancialdate, p_dendFinancialdate, vReportNames, p_ncatcd);

            // Tables are looked up by name. If the DataSet lacks a table, the indexer returns null
            // and the Fill helper fails when it reads Rows, so these names must match what the DAL
            // returns.
            mCompanySC = FillvwRptCompanyAddrParameterSettingSC(mDataSet.Tables["TBLCDSLCOMPANYParameterset"]);
            // The second argument is null and is ignored, because FillvwRptBillDateSC builds and
            // returns its own list.
            mBillDateSC = FillvwRptBillDateSC(mDataSet.Tables["TblHoldDate"], mBillDateSC);
            mBoSort = BussinessLogic.FillGeneralCategory(mDataSet.Tables["TblBoSort"]);

            // The collections are added in this order, so a reader of the container that works by
            // position depends on company, dates, sort remaining in this sequence.
            vListContainer.AddCollection(new object[] { mCompanySC, mBillDateSC, mBoSort });

            // Serializes the whole container into the response. This method does not catch errors
            // from the DAL or the mapping.
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }


        /// <summary>
        /// Returns only the sort categories for a category code, packed as the single collection of
        /// a ListContainer.
        /// </summary>
        public ServiceResponse GetSortTypeData(int vncatcd)
        {
            ServiceResponse vServiceResponse = null;
            DataSet mDataSet = null;
            ListContainer vListContainer = null;
            List<GeneralCategorySC> mBoSort = null;
            ReportCommonDAL vReportGlobBillDAL = null;
            vListContainer = new ListContainer();
            vReportGlobBillDAL = new ReportCommonDAL(CurrUserObj);
            mDataSet = new ReportCommonDAL(CurrUserObj).GetSortTypeData(vncatcd);


            // Reads the TblBoSort table by name. A missing table gives null to
            // FillGeneralCategory.
            mBoSort = BussinessLogic.FillGeneralCategory(mDataSet.Tables["TblBoSort"]);

            vListContainer.AddCollection(new object[] {  mBoSort });

            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// Loads the client status options, the letter options and the report messages for a
        /// category code, and returns them as three collections in that order.
        /// </summary>
        public ServiceResponse GetClientstatusData(int vncatcd)
        {
            ServiceResponse vServiceResponse = null;
            DataSet mDataSet = null;
            // The empty list created here is replaced by the result of FillReportMsgList further
            // down.
            List<LetterReportMessageSC> mmsg = new List<LetterReportMessageSC>();
            ListContainer vListContainer = null;
            ComboBoxSource mClientstatus = null;
            ComboBoxSource mClientstatusletter = null;

            ReportCommonDAL vReportGlobBillDAL = null;
            vListContainer = new ListContainer();
            vReportGlobBillDAL = new ReportCommonDAL(CurrUserObj);
            mDataSet = new ReportCommonDAL(CurrUserObj).GetClientstatusData(vncatcd);

            // The two FillComboBoxSource calls pass their column names in different orders:
            // description then code here, code then description for the letter options below.
            // Swapping either pair changes which column lands in which combo-box slot.
            mClientstatus = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblClientstatus"], "CDPSTATUSDESCRIPTION", "CDPSTATUS");
            mClientstatusletter = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblClientLetOption"], "CCATCODE", "CCATDESC");
            // Messages come from a third table in the same DataSet and use the same helper that
            // GetReportmsg uses.
            mmsg= BLLHelper.FillReportMsgList(mDataSet.Tables["TBLCDSLREPORTMsg"]);
            vListContainer.AddCollection(new object[] { mClientstatus, mClientstatusletter,mmsg });

            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }


        /// <summary>
        /// Fetches the RTA list for an optional number; null is passed through to the DAL
        /// unchanged.
        /// </summary>
        public ServiceResponse GetRTALISTData(long? vRTINo)
        {
            ServiceResponse vServiceResponse = null;
            DataSet mDataSet = null;
            ListContainer vListContainer = null;
            List<SelectedRTASC> mSelectedRTASC = null;
            ReportCommonDAL vReportGlobBillDAL = null;
            vListContainer = new ListContainer();
            vReportGlobBillDAL = new ReportCommonDAL(CurrUserObj);
            mDataSet = new ReportCommonDAL(CurrUserObj).GetRTAListData(vRTINo);
            // The list argument is null and is ignored, because FillRTALISTDATASC always returns a
            // new list.
            mSelectedRTASC = FillRTALISTDATASC(mDataSet.Tables["TblRTALIST"], mSelectedRTASC);
            // An empty result is replaced by null, so the container holds null rather than an
            // empty list when no rows come back.
            if (mSelectedRTASC.Count == 0) mSelectedRTASC = null;
            vListContainer.AddCollection(new object[] { mSelectedRTASC });

            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Returns code/description pairs for a selection list, chosen by the report type in the
        /// parameter. Although the parameter defaults to null, it must be supplied, because
        /// ReportType is read straight away. Each case uses whichever DAL owns that list, and the
        /// parameter fields it passes differ per case.
        /// </summary>
        public ServiceResponse GetOtherDetailsList(OtherDetailsParamSC vOtherDetailsParamSC = null)
        {
            DataTable mDataTable = null;
            List<OtherDetailsSelectionSC> vObjList = null;
            ReportCommonDAL vReportCommonDAL = new ReportCommonDAL(CurrUserObj);
            // A report type with no case here leaves mDataTable null, which leads to the "No Data
            // Found" message below.
            switch (vOtherDetailsParamSC.ReportType)
            {
                case ReportListType.VoucherSeries:
                    mDataTable = vReportCommonDAL.GetVoucherSeriesList(vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FINANCIALYEAR);
                    break;
                case ReportListType.CourierMaster:
                    ReportCourierMasterDAL vReportCourierMasterDAL = new ReportCourierMasterDAL(CurrUserObj);
                    mDataTable = vReportCourierMasterDAL.GetCourierList(vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.GeneralMaster:
                    ReportGeneralMasterDAL vReportGeneralMasterDAL = new ReportGeneralMasterDAL(CurrUserObj);
                    mDataTable = vReportGeneralMasterDAL.GetGeneralMasterList(vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.NFIRMNUMBER);
                    break;
                // The POA list is filtered by a from/to date range as well as the firm and code.
                case ReportListType.ChequePOA:
                    ReportChequeBookMasterDAL vReportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObj);
                    mDataTable = vReportChequeBookMasterDAL.GetPOAListData(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.ToDate, vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.CouriersendplanReport:
                    // The courier send-plan case reads an ISIN list, so the mapping below reads
                    // ISIN columns for it.
                    mDataTable = vReportCommonDAL.GetIsinList(vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.RemissierMaster:
                    ReportRemissierDAL vReportRemissierDAL = new ReportRemissierDAL(CurrUserObj);
                    mDataTable = vReportRemissierDAL.GetListforRemissierCode(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.ToDate, vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.StatusoftransactionReport:
                    ReportStatusOfTransactionDAL vReportStatusOfTransactionDAL = new ReportStatusOfTransactionDAL(CurrUserObj);
                    mDataTable = vReportStatusOfTransactionDAL.GetListFORErrorCode(vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.CashBankRegisterReport:
                    CashBankAndJVRegisterReportDAL vCashBankAndJVRegisterReportDAL = new CashBankAndJVRegisterReportDAL(CurrUserObj);
                    mDataTable = vCashBankAndJVRegisterReportDAL.GetListForCB(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.BranchCode);
                    break;
                case ReportListType.BankReconcilationReport:
                    ReportBankReconcilationDAL vReportBankReconcilationDAL = new ReportBankReconcilationDAL(CurrUserObj);
                    mDataTable = vReportBankReconcilationDAL.GetListForBankAC(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.BranchCode);
                    break;
                // Holding lists by ISIN take a single as-on date, a branch and a family-code
                // range. Only FromDate is used for this report type.
                case ReportListType.RptIsinHoldingByBranch:
                    IsinBranchFamilyHoldDAL vIsinBranchFamilyHoldDAL = new IsinBranchFamilyHoldDAL(CurrUserObj);
                    mDataTable = vIsinBranchFamilyHoldDAL.GetListForIsin(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.BranchCode, vOtherDetailsParamSC.FromFamilyCode, vOtherDetailsParamSC.ToFamilyCode);
                    break;
                case ReportListType.RptScripHoldingByBranch:
                    // The branch and family holding lists use the same DAL class as the ISIN list
                    // but call different list methods, each with a fresh instance.
                    IsinBranchFamilyHoldDAL vIsinBranchFamilyHoldDAL1 = new IsinBranchFamilyHoldDAL(CurrUserObj);
                    mDataTable = vIsinBranchFamilyHoldDAL1.GetListForBranch(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.RptScripHoldingByFamily:
                    IsinBranchFamilyHoldDAL vIsinBranchFamilyHoldDAL2 = new IsinBranchFamilyHoldDAL(CurrUserObj);
                    mDataTable = vIsinBranchFamilyHoldDAL2.GetListForFamily(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.RptIsinHoldingByBranchIPOISIN:
                    IsinBranchFamilyHoldDAL vIsinBranchFamilyHoldDAL3 = new IsinBranchFamilyHoldDAL(CurrUserObj);
                    mDataTable = vIsinBranchFamilyHoldDAL3.GetListForIsinIPO(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.BranchCode, vOtherDetailsParamSC.FromFamilyCode, vOtherDetailsParamSC.ToFamilyCode);
                    break;
                case ReportListType.RptIsinStatement:
                // Both statement types share one DAL call; the isIPO value from the parameter is
                // passed along with the date range, branch and family range.
                case ReportListType.IPORptIsinStatement:
                    TransIPOISINStatementReportDAL vTransIPOISINStatementReportDAL = new TransIPOISINStatementReportDAL(CurrUserObj);
                    mDataTable = vTransIPOISINStatementReportDAL.GetListForIsinTran(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.ToDate, vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.BranchCode, vOtherDetailsParamSC.FromFamilyCode, vOtherDetailsParamSC.ToFamilyCode, vOtherDetailsParamSC.isIPO);
                    break;
                case ReportListType.PledgeIsinStatement:
                    IsinPledgeReportDAL vIsinPledgeReportDAL = new IsinPledgeReportDAL(CurrUserObj);
                    // The pledge list also takes NSORTORDER, the only case here that passes a sort
                    // option.
                    mDataTable = vIsinPledgeReportDAL.GetListForIsinPledge(vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.ToDate, vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.BranchCode, vOtherDetailsParamSC.FromFamilyCode, vOtherDetailsParamSC.ToFamilyCode, vOtherDetailsParamSC.NSORTORDER);
                    break;
                case ReportListType.RptRedemptionPrint:
                    CBJVVoucherPrintDAL vCBJVVoucherPrintDAL = new CBJVVoucherPrintDAL(CurrUserObj);
                    // Three voucher-print cases share GetListForCBJVCLient and differ only in the
                    // literal type code passed as the second argument.
                    mDataTable = vCBJVVoucherPrintDAL.GetListForCBJVCLient(vOtherDetailsParamSC.NFIRMNUMBER, "RE", vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.ToDate);
                    break;
                case ReportListType.RptCrdrRedemptionPrint:
                    CBJVVoucherPrintDAL vCBJVVoucherPrintDA2 = new CBJVVoucherPrintDAL(CurrUserObj);
                    mDataTable = vCBJVVoucherPrintDA2.GetListForCBJVCLient(vOtherDetailsParamSC.NFIRMNUMBER, "JV", vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.ToDate);
                    break;
                case ReportListType.RptCBPrint:
                    CBJVVoucherPrintDAL vCBJVVoucherPrint = new CBJVVoucherPrintDAL(CurrUserObj);
                    mDataTable = vCBJVVoucherPrint.GetListForCBJVCLient(vOtherDetailsParamSC.NFIRMNUMBER, "PY", vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.FromDate, vOtherDetailsParamSC.ToDate);
                    break;
                case ReportListType.RptCBJVPrint:
                    CBJVVoucherPrintDAL vCBJVVoucherPrint1 = new CBJVVoucherPrintDAL(CurrUserObj);
                    // This case passes only the firm number; any code or dates in the parameter
                    // are not used.
                    mDataTable = vCBJVVoucherPrint1.GetListForCBCODE(vOtherDetailsParamSC.NFIRMNUMBER);
                    break;

            }
            // A null or empty table is reported through DALException.SendMessage with "No Data
            // Found" before any mapping takes place.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
            // The same ReportType selects the column mapping. Every type handled by the switch
            // above has a matching case in FillOtherDetailsList, so a new type needs a case in
            // both places.
            vObjList = FillOtherDetailsList(mDataTable, vOtherDetailsParamSC.ReportType);
            return BLLCompressor.Serialize<List<OtherDetailsSelectionSC>>(ref vObjList);
        }
        /// <summary>
        /// Returns a client list for the report type in the parameter, which must be supplied
        /// despite its null default. Unlike GetOtherDetailsList, every case is mapped with the same
        /// column set, so each DAL query used here must return the client columns read by
        /// FillSelectedClientSCList.
        /// </summary>
        public ServiceResponse GetNewClientDetailsList(SelectedClientSC vSelectedClientSC = null)
        {
            DataTable mDataTable = null;
            List<SelectedClientSC> vObjList = null;

            switch (vSelectedClientSC.ReportType)
            {
                case ReportListType.ClPledgeDet:
                    RptClPledgeDetDAL vRptClPledgeDetDAL = new RptClPledgeDetDAL(CurrUserObj);
                    mDataTable = vRptClPledgeDetDAL.GetSingleClientListForClPledge(vSelectedClientSC.nFirmnumber, vSelectedClientSC.cClientBoId, vSelectedClientSC.DFROMDATE, vSelectedClientSC.DTODATE);
                    break;
                case ReportListType.ClWiseSummary:
                    ReportClientWiseBillSummaryDAL vReportClientWiseBillSummaryDAL = new ReportClientWiseBillSummaryDAL(CurrUserObj);
                    mDataTable = vReportClientWiseBillSummaryDAL.GetClientListForClientWiseNillSummary(vSelectedClientSC.nFirmnumber, vSelectedClientSC.cClientBoId, vSelectedClientSC.DFROMDATE, vSelectedClientSC.DTODATE);
                    break;
                // These four charge-bill types run no query and leave mDataTable null, so they
                // always end in the "No Data Found" message.
                case ReportListType.ReportChargeBillAsOnDate:
                    break;
                case ReportListType.ReportChargeBillAsOnRange:
                    break;
                case ReportListType.ChargeDueFromClient:
                    break;
                case ReportListType.ChargeToBeRecovFromDP:
                    break;
                // Demat, destat, remat and restat client lists come from the same DAL class
                // through four separate methods, each taking only the firm and client ID.
                case ReportListType.DematReg:
                    rptDematRegDAL vrptDematRegDAL = new rptDematRegDAL(CurrUserObj);
                    mDataTable = vrptDematRegDAL.GetListForClientDematReg(vSelectedClientSC.nFirmnumber, vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.Destat:
                    rptDematRegDAL Destat = new rptDematRegDAL(CurrUserObj);
                    mDataTable = Destat.GetListForClientDestatReg(vSelectedClientSC.nFirmnumber, vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.Remat:
                    rptDematRegDAL Remat = new rptDematRegDAL(CurrUserObj);
                    mDataTable = Remat.GetListForClientRematReg(vSelectedClientSC.nFirmnumber, vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.Restat:
                    rptDematRegDAL Restat = new rptDematRegDAL(CurrUserObj);
                    mDataTable = Restat.GetListForClientRestatReg(vSelectedClientSC.nFirmnumber,vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.EmailLetter:
                    ReportSMSEmailStatusDAL vMISReport = new ReportSMSEmailStatusDAL(CurrUserObj);
                    // Only the email-letter list passes cClientStatus, the caller's status, as a
                    // filter; the SMS list below does not.
                    mDataTable = vMISReport.GetClientListForEmailLetter(vSelectedClientSC.nFirmnumber,vSelectedClientSC.DFROMDATE, vSelectedClientSC.DTODATE, vSelectedClientSC.cClientStatus, vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.SMSLetter:
                    ReportSMSEmailStatusDAL vMISReport1 = new ReportSMSEmailStatusDAL(CurrUserObj);
                    mDataTable = vMISReport1.GetClientListForSMSLetter(vSelectedClientSC.nFirmnumber, vSelectedClientSC.DFROMDATE, vSelectedClientSC.DTODATE, vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.RptAmcRefund:
                    ReportAmcRefundDAL vReportAmcRefundDAL = new ReportAmcRefundDAL(CurrUserObj);
                    mDataTable = vReportAmcRefundDAL.GetClientListForAmcRefund(vSelectedClientSC.nFirmnumber, vSelectedClientSC.DFROMDATE, vSelectedClientSC.DTODATE, vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.RptHighValueTransaction:
                    ReportHighValueTransactionDAL vReportHighValueTransactionDAL = new ReportHighValueTransactionDAL(CurrUserObj);
                    mDataTable = vReportHighValueTransactionDAL.GetClientListForHighValueReport(vSelectedClientSC.nFirmnumber, vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.MailLabels:
                    MailLableDAL vMailLabel = new MailLableDAL(CurrUserObj);
                    mDataTable = vMailLabel.GetBoSingle(vSelectedClientSC.nFirmnumber, vSelectedClientSC.DFROMDATE, vSelectedClientSC.DTODATE, vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.RptUnusedSlip:
                    ReportUnusedSlipDAL vReportUnusedSlipDAL = new ReportUnusedSlipDAL(CurrUserObj);
                    // The unused-slip list ignores the caller's dates and always queries this
                    // fixed span. The strings are parsed with an exact dd/MM/yyyy format and the
                    // invariant culture, so the result does not depend on the server's regional
                    // settings.
                    string vFIRSTDATE = "01/01/1980";
                    string vLASTDATE = "31/12/2999";
                    mDataTable = vReportUnusedSlipDAL.GetClientList(vSelectedClientSC.nFirmnumber, DateTime.ParseExact(vFIRSTDATE, "dd/MM/yyyy", CultureInfo.InvariantCulture), DateTime.ParseExact(vLASTDATE, "dd/MM/yyyy", CultureInfo.InvariantCulture), vSelectedClientSC.cClientBoId);
                    break;

                case ReportListType.Portfolio_Client:
                    ClientQueryDAL vClientQueryDAL = new ClientQueryDAL(CurrUserObj);
                    // The portfolio client list uses the caller's from/to dates and client ID,
                    // like most other cases here.
                    mDataTable = vClientQueryDAL.GetClientList(vSelectedClientSC.nFirmnumber, vSelectedClientSC.DFROMDATE, vSelectedClientSC.DTODATE, vSelectedClientSC.cClientBoId);
                    break;

            }
            // Same empty-result handling as GetOtherDetailsList: a null or empty table is sent to
            // DALException.SendMessage before mapping.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
            // One mapping for all report types. The returned cClientStatus holds the status
            // description column, not a status code.
            vObjList = FillSelectedClientSCList(mDataTable);
            return BLLCompressor.Serialize<List<SelectedClientSC>>(ref vObjList);
        }

        /// <summary>
        /// Loads report messages for a code and returns them serialized as a plain list rather than
        /// inside a ListContainer.
        /// </summary>
        public ServiceResponse GetReportmsg(string vCode)
        {
            DataTable mDataTable = null;
            List<LetterReportMessageSC> vObjList = new List<LetterReportMessageSC>();
            ReportCommonDAL vReportCommonDAL = new ReportCommonDAL(CurrUserObj);
            mDataTable = vReportCommonDAL.GetReportmsg(vCode);

            // An empty message table is reported with the same "No Data Found" message as the list
            // methods.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
            vObjList = BLLHelper.FillReportMsgList(mDataTable);
            return BLLCompressor.Serialize<List<LetterReportMessageSC>>(ref vObjList);
        }
        /// <summary>
        /// Maps each company parameter row to a CompanySC, with one object per row and row order
        /// kept. An empty table gives an empty list.
        /// </summary>
        public static List<CompanySC> FillvwRptCompanyAddrParameterSettingSC(DataTable vDataTable)
        {
            List<CompanySC> mBillAddrSC = new List<CompanySC>();
            // CRTAISINADDRESS is the only field read with TryGetString rather than GetString, and
            // DSTREGDDATE and the two numeric settings use the date and integer converters.
            mBillAddrSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                           select new CompanySC
                           {
                               CADDRESS1 = BLLConverter.GetString(dr, "CADDRESS2"),
                               CADDRESS2 = BLLConverter.GetString(dr, "CADDRESS1"),
                               CADDRESS3 = BLLConverter.GetString(dr, "CADDRESS3"),
                               CCITY = BLLConverter.GetString(dr, "CCITY"),

                               CSTATE = BLLConverter.GetString(dr, "CSTATE"),
                               CPIN = BLLConverter.GetString(dr, "CPIN"),
                               CTELEPHONE = BLLConverter.GetString(dr, "CTELEPHONE"),
                               CEMAIL = BLLConverter.GetString(dr, "CEMAIL"),
                               CFAX = BLLConverter.GetString(dr, "CFAX"),

                               CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                               CSEBINUMBER = BLLConverter.GetString(dr, "CSEBINUMBER"),
                               CSTREGNUMBER = BLLConverter.GetString(dr, "CSTREGNUMBER"),
                               DSTREGDDATE = BLLConverter.GetDateTime(dr, "DSTREGDDATE"),
                               CWEBSITE = BLLConverter.GetString(dr, "CWEBSITE"),

                               CCIN = BLLConverter.GetString(dr, "CCIN"),
                               CPREPRINTED = BLLConverter.GetString(dr, "CPREPRINTED"),
                               NREPORTTOP = BLLConverter.GetInt32(dr, "NREPORTTOP"),
                               CPRINTBRANCHNAME = BLLConverter.GetString(dr, "CPRINTBRANCHNAME"),
                               CPRINTFAMILYNAME = BLLConverter.GetString(dr, "CPRINTFAMILYNAME"),

                               CPRINTZERO = BLLConverter.GetString(dr, "CPRINTZERO"),
                               CROUNDOFFBILLAMOUNT = BLLConverter.GetString(dr, "CROUNDOFFBILLAMOUNT"),
                               NROUNDOFFOPTION = BLLConverter.GetInt32(dr, "NROUNDOFFOPTION"),
                               CSHOWLDLEDGERBALANCE = BLLConverter.GetString(dr, "CSHOWLDLEDGERBALANCE"),
                               CRTAISINADDRESS = BLLConverter.TryGetString(dr, "CRTAISINADDRESS")


                           }).ToList();
            return mBillAddrSC;
        }
        /// <summary>
        /// Maps bill-date rows to ReportDateSC. The incoming list argument is overwritten at once,
        /// so callers may pass null and must use the return value.
        /// </summary>
        public static List<ReportDateSC> FillvwRptBillDateSC(DataTable vDataTable, List<ReportDateSC> mBillDateSC)
        {
            mBillDateSC = new List<ReportDateSC>();
            // The bill date column Dbilldate fills DDATE, and the start and end transaction dates
            // map to their like-named fields.
            mBillDateSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                           select new ReportDateSC
                           {
                               NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber"),
                               DDATE = BLLConverter.GetDateTime(dr, "Dbilldate"),
                               DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "Dendtransactiondate"),
                               DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "Dstarttransactiondate"),
                           }).ToList();
            return mBillDateSC;
        }
        /// <summary>
        /// Maps branch rows to BranchMasterSC. As with the other Fill helpers, the list argument is
        /// discarded and a new list is returned.
        /// </summary>
        public static List<BranchMasterSC> vwBranchMasterSC(DataTable vDataTable, List<BranchMasterSC> mBranchMasterSC)
        {
            mBranchMasterSC = new List<BranchMasterSC>();
            mBranchMasterSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                               select new BranchMasterSC
                               {
                                   // Several property names differ from their columns: CBRANCHPIN
                                   // reads cBranchzip, CBRANCHPHONE reads cBranchPhone1, and
                                   // CREGIONCODE reads cRoCode.
                                   NDPID = BLLConverter.GetInt64(dr, "nDpId"),
                                   CBRANCHCODE = BLLConverter.GetString(dr, "cBranchCode"),
                                   CBRANCHNAME = BLLConverter.GetString(dr, "cBranchName"),
                                   CBRANCHADD1 = BLLConverter.GetString(dr, "cBranchAddress1"),
                                   CBRANCHADD2 = BLLConverter.GetString(dr, "cBranchAddress2"),
                                   CBRANCHADD3 = BLLConverter.GetString(dr, "cBranchAddress3"),
                                   CBRANCHCOUNTRY = BLLConverter.GetString(dr, "cBranchCountry"),
                                   CBRANCHSTATE = BLLConverter.GetString(dr, "cBranchState"),
                                   CBRANCHCITY = BLLConverter.GetString(dr, "cBranchCity"),
                                   CBRANCHPIN = BLLConverter.GetString(dr, "cBranchzip"),
                                   CBRANCHPHONE = BLLConverter.GetString(dr, "cBranchPhone1"),
                                   CBRANCHFAX = BLLConverter.GetString(dr, "cBranchFax"),
                                   CBRANCHEMAIL = BLLConverter.GetString(dr, "cBranchEmail"),
                                   CREGIONCODE = BLLConverter.GetString(dr, "cRoCode"),
                                   NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber"),
                               }).ToList();
            return mBranchMasterSC;
        }

        /// <summary>
        /// Maps family rows to FamilyMasterSC with firm, DP ID, family code and name, and the
        /// owning branch code. The list argument is replaced by a new list.
        /// </summary>
        public static List<FamilyMasterSC> vwFamilyMasterSC(DataTable vDataTable, List<FamilyMasterSC> mFamilyMasterSC)
        {
            mFamilyMasterSC = new List<FamilyMasterSC>();
            mFamilyMasterSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                               select new FamilyMasterSC
                               {
                                   NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                   NDPID = BLLConverter.GetInt64(dr, "nDpid"),
                                   CFAMILYCODE = BLLConverter.GetString(dr, "cFamilyCode"),
                                   CFAMILYNAME = BLLConverter.GetString(dr, "cFamilyName"),
                                   CBRANCHCODE = BLLConverter.GetString(dr, "cBranchCode"),
                               }).ToList();
            return mFamilyMasterSC;
        }

        /// <summary>
        /// Maps RTA rows to code/name pairs. The code is read as a 64-bit integer, and an empty
        /// table gives an empty list, which GetRTALISTData then turns into null.
        /// </summary>
        public static List<SelectedRTASC> FillRTALISTDATASC(DataTable vDataTable, List<SelectedRTASC> mSelectedRTASC)
        {
            mSelectedRTASC = new List<SelectedRTASC>();
            mSelectedRTASC = (from dr in vDataTable.Rows.Cast<DataRow>()
                              select new SelectedRTASC
                              {
                                  NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
                                  CRTANAME = BLLConverter.GetString(dr, "CRTANAME"),
                              }).ToList();
            return mSelectedRTASC;
        }

        /// <summary>
        /// Maps status rows to status code and description pairs, returning a new list regardless
        /// of the argument.
        /// </summary>
        public static List<ClientStatusSC> FillClientStatusSC(DataTable vDataTable, List<ClientStatusSC> mClientStatusSC)
        {
            mClientStatusSC = new List<ClientStatusSC>();
            mClientStatusSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                               select new ClientStatusSC
                               {
                                   CDPSTATUS = BLLConverter.GetString(dr, "CDPSTATUS"),
                                   CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                               }).ToList();
            return mClientStatusSC;
        }


        #region Helper Functions
        /// <summary>
        /// Chooses the source columns for code and description by report type, because each DAL
        /// list names them differently. NFIRMNUMBER is filled only where the source rows carry it,
        /// and CDESC1 is filled only for the general-master and cash-bank cases.
        /// </summary>
        List<OtherDetailsSelectionSC> FillOtherDetailsList(DataTable vDataTable, ReportListType vReportListType)
        {
            List<OtherDetailsSelectionSC> vOtherDetailsSelectionList = null;
            // An empty table returns null rather than an empty list, and a null table fails here
            // on Rows. The caller has already sent its "No Data Found" message for both cases.
            if (vDataTable.Rows.Count == 0) return null;
            // A report type without a case leaves the list null, and null is what gets serialized.
            switch (vReportListType)
            {
                case ReportListType.VoucherSeries:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                      CCODE = BLLConverter.GetString(dr, "cseriescode"),
                                                      CDESC = BLLConverter.GetString(dr, "cseriesdescription"),

                                                  }).ToList();
                    break;
                case ReportListType.RemissierMaster:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                      CCODE = BLLConverter.GetString(dr, "cRemissiercode"),
                                                      CDESC = BLLConverter.GetString(dr, "cRemissiername"),

                                                  }).ToList();
                    break;
                case ReportListType.CourierMaster:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      CCODE = BLLConverter.GetString(dr, "ccouriercode"),
                                                      CDESC = BLLConverter.GetString(dr, "ccouriername"),

                                                  }).ToList();
                    break;
                case ReportListType.GeneralMaster:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      // For general-master lists, CDESC1 carries the
                                                      // account's branch code.
                                                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                      CCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                                                      CDESC = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                                                      CDESC1 = BLLConverter.GetString(dr, "CBRANCHCODE")
                                                  }).ToList();
                    break;
                case ReportListType.ChequePOA:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                      CDESC = BLLConverter.GetString(dr, "cpoaname"),
                                                      CCODE = BLLConverter.GetString(dr, "cmasterpoaid"),
                                                  }).ToList();
                    break;
                case ReportListType.CouriersendplanReport:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                      CDESC = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                      CCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                  }).ToList();
                    break;
                case ReportListType.StatusoftransactionReport:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      CDESC = BLLConverter.GetString(dr, "cerrordescription"),
                                                      CCODE = BLLConverter.GetString(dr, "cerrorcode"),
                                                  }).ToList();
                    break;
                case ReportListType.BankReconcilationReport:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      CCODE = BLLConverter.GetString(dr, "caccountcode"),
                                                      CDESC = BLLConverter.GetString(dr, "caccountname"),
                                                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                  }).ToList();
                    break;
                case ReportListType.CashBankRegisterReport:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      // For cash-bank lists, CDESC1 instead carries NDPID
                                                      // read as a 64-bit integer and turned into text, so
                                                      // CDESC1 means different things per report type.
                                                      CCODE = BLLConverter.GetString(dr, "caccountcode"),
                                                      CDESC = BLLConverter.GetString(dr, "caccountname"),
                                                      CDESC1 = Convert.ToString(BLLConverter.GetInt64(dr, "NDPID")),
                                                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                  }).ToList();
                    break;

                // All five ISIN-based types share one mapping of ISIN code and short name, so
                // their DAL lists must expose the same two columns.
                case ReportListType.RptIsinHoldingByBranch:
                case ReportListType.RptIsinHoldingByBranchIPOISIN:
                case ReportListType.RptIsinStatement:
                case ReportListType.IPORptIsinStatement:
                case ReportListType.PledgeIsinStatement:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      CCODE = BLLConverter.GetString(dr, "cisincode"),
                                                      CDESC = BLLConverter.GetString(dr, "cisinshortname"),
                                                  }).ToList();
                    break;
                // Scrip holding by branch lists branches, and by family lists families, even
                // though both come from the ISIN holding DAL.
                case ReportListType.RptScripHoldingByBranch:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      CCODE = BLLConverter.GetString(dr, "cbranchcode"),
                                                      CDESC = BLLConverter.GetString(dr, "cbranchname"),

                                                  }).ToList();
                    break;
                case ReportListType.RptScripHoldingByFamily:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      CCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                                      CDESC = BLLConverter.GetString(dr, "CFAMILYNAME"),

                                                  }).ToList();
                    break;
                // The three voucher-print types map client BO ID and client name, while the CB/JV
                // print case below maps account code and name.
                case ReportListType.RptRedemptionPrint:
                case ReportListType.RptCrdrRedemptionPrint:
                case ReportListType.RptCBPrint:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      CCODE = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                      CDESC = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                  }).ToList();
                    break;
                case ReportListType.RptCBJVPrint:
                    vOtherDetailsSelectionList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                  select new OtherDetailsSelectionSC
                                                  {
                                                      CCODE = BLLConverter.GetString(dr, "caccountcode"),
                                                      CDESC = BLLConverter.GetString(dr, "caccountname"),
                                                  }).ToList();
                    break;
            }
            // Returns null when the table is empty or the type has no case; otherwise it returns
            // one item per row in row order.
            return vOtherDetailsSelectionList;
        }

        /// <summary>
        /// Maps client rows to SelectedClientSC with a single fixed column set for every report
        /// type. An empty table returns null, and a null table fails on Rows.
        /// </summary>
        List<SelectedClientSC> FillSelectedClientSCList(DataTable vDataTable)
        {
            List<SelectedClientSC> vEntityObjList = null;
            if (vDataTable.Rows.Count == 0) return null;
            vEntityObjList = (from dr in vDataTable.Rows.Cast<DataRow>()
                              select new SelectedClientSC
                              {
                                  // cClientStatus is filled from CDPSTATUSDESCRIPTION, so it holds
                                  // the readable status text that the DAL query returns alongside
                                  // the client's branch, family and group codes.
                                  nFirmnumber = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                  cClientBoId = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                  cClientName = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                  cBranchCode = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                  cFamilyCode = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                  cGroupCode = BLLConverter.GetString(dr, "CGROUPCODE"),
                                  cClientStatus = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                              }).ToList();
            return vEntityObjList;
        }
        #endregion
    }
}
