/*
 * Turns back-office report data into the lists a report screen needs. Each public method creates
 * one or more DAL objects for the user stored at construction and reads a DataSet or DataTable
 * from them. It maps the rows into model objects with the static Fill helpers and hands the result
 * to BLLCompressor.Serialize, which produces the ServiceResponse. The two pick-list methods choose
 * a DAL call by ReportListType, then choose the matching row mapping by the same value, so both
 * switches must stay in step. DigitalWrite is separate from the data path: it splits each incoming
 * string into a file name and an HTML body, and writes them to the temporary report folder.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using DAL.Reports;
using Model;
using DAL;
using DAL.Masters;
using DAL.MISReport;
using DAL.Utilities;
using System.IO;

using Model.Masters;
using Model.Utilities;
using Model.Reports;
using System.Text;
using Model.Authentication;

namespace BLL.Reports
    {
    /// <summary>
    /// Besides the user given to the constructor, nothing is kept between calls, so the public
    /// methods need no particular calling order. Each method builds fresh DAL objects and returns
    /// its own ServiceResponse.
    /// </summary>
    public sealed class ReportCommonBLL
        {
        #region Private Variables
        /// <summary>
        /// Handed to every DAL and BLL constructor in this class. It is set once by the constructor
        /// and never reassigned.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Stores the user exactly as given, with no null check, so whatever is passed here reaches
        /// every DAL created later.
        /// </summary>
        public ReportCommonBLL(UserSC vCurrUserObj)
            {
            CurrUserObj = vCurrUserObj;
            }
        #endregion

        #region Public Methods

    

        /// <summary>
        /// Each entry holds a report name at characters 1 through 16 and the HTML body from
        /// character 24 to the end; character 0 and characters 17 to 23 are never used. An entry
        /// shorter than 24 characters makes Substring throw ArgumentOutOfRangeException. For
        /// example, a 40-character entry yields a 16-character name and a 16-character body taken
        /// from index 24 onward. The method returns null whether or not anything was written, so
        /// failures show up only as exceptions.
        /// </summary>
        public ServiceResponse DigitalWrite(List<string> mstring)
            {
            // Joined to the report name by plain string formatting with no separator added, so
            // this location must already end with a directory separator for files to land inside
            // the folder.
            string savedLoccation = BLLPathHelper.TempReportLocation;
            // Entries are written in list order. If two entries carry the same 16-character name,
            // the later one replaces the file written by the earlier one.
            for (int i = 0; i <mstring.Count; i++)
                {
                // The name is always exactly 16 characters, spaces included, because no trimming
                // happens. "ABC" padded to 16 characters becomes a file name with trailing spaces
                // before ".html".
                string reportName = mstring[i].Substring(1, 16);
                // Rejects names holding characters that cannot appear in a file name, such as
                // directory separators, so the written file cannot leave the temporary folder.
                // Throwing stops the loop, and files already written for earlier entries stay on
                // disk.
                if (reportName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    throw new ArgumentException("Invalid report file name.");
                string fileName = string.Format("{0}{1}.html", savedLoccation, reportName);
                // A report saved earlier under the same name, in this call or an earlier one, is
                // removed first, so the folder holds only the newest page for each name.
                if (File.Exists(fileName))
                    File.Delete(fileName);
                // File.WriteAllText without an encoding argument writes UTF-8 without a byte order
                // mark.
                File.WriteAllText(fileName, mstring[i].Substring(24));
                }
            return null;
            }

        //Common Data required for any report 
        public ServiceResponse GetCompanyAddrData(int p_nfirmnumber, string p_dStartFinancialdate, string p_dendFinancialdate, ReportNames vReportNames, int p_ncatcd)
            {
            ReportGlobBillBLL reportGlobBillBLL = null;
            ServiceResponse response = null;
            DataSet ds = null;
            ListContainer lstContainer = null;
            List<CompanySC> lstCompanyAddrPara = null;
            List<ReportDateSC> lstHolddat = null;
            List<GeneralCategorySC> aMasterGeneralCategoryList = null;
            reportGlobBillBLL = new ReportGlobBillBLL(CurrUserObj);

            ReportCommonDAL reportDAL = null;

            lstContainer = new ListContainer();
            reportDAL = new ReportCommonDAL(CurrUserObj);

            // All five arguments go to the DAL unchanged. The financial dates travel as strings,
            // so their format is whatever the DAL and database expect.
            ds = new ReportCommonDAL(CurrUserObj).GetCompanyParameterSetting(p_nfirmnumber, p_dStartFinancialdate, p_dendFinancialdate, vReportNames, p_ncatcd);

            lstCompanyAddrPara = FillvwRptCompanyAddrParameterSettingSC(ds.Tables["TblCompanyParameterset"]);
            // lstHolddat is still null here; the helper never reads its second argument and always
            // returns a new list.
            lstHolddat = FillvwRptBillDateSC(ds.Tables["TblHoldDate"], lstHolddat);
            aMasterGeneralCategoryList = BussinessLogic.FillGeneralCategory(ds.Tables["TblBoSort"]);
            // The container keeps these three lists by position: company first, dates second, sort
            // categories third. Callers unpacking the response depend on that order.
            lstContainer.AddCollection(new Object[] { lstCompanyAddrPara, lstHolddat, aMasterGeneralCategoryList });
            response = BLLCompressor.Serialize(ref lstContainer);
            return response;
            }

        /// <summary>
        /// Reads the same TblBoSort table that GetCompanyAddrData maps, but for one category code
        /// alone, and returns the categories as the only entry in the container.
        /// </summary>
        public ServiceResponse GetSortTypeData(int vncatcd)
            {
            ServiceResponse response = null;
            DataSet ds = null;
            ListContainer lstContainer = null;
            List<GeneralCategorySC> aMasterGeneralCategoryList = null;
            ReportCommonDAL reportDAL = null;
            lstContainer = new ListContainer();
            reportDAL = new ReportCommonDAL(CurrUserObj);

            ds = new ReportCommonDAL(CurrUserObj).GetSortTypeData(vncatcd);
            aMasterGeneralCategoryList = BussinessLogic.FillGeneralCategory(ds.Tables["TblBoSort"]);
            lstContainer.AddCollection(new Object[] { aMasterGeneralCategoryList });
            response = BLLCompressor.Serialize<ListContainer>(ref lstContainer);
            return response;
            }

        /// <summary>
        /// Reads three tables in one DAL call: client statuses, letter category options and report
        /// messages. It returns them in that order as two combo sources followed by a message list.
        /// </summary>
        public ServiceResponse GetClientstatusData(int vncatcd)            {
            ServiceResponse response = null;
            DataSet ds = null;
            List<LetterReportMessageSC> lstmsg = new List<LetterReportMessageSC>();
            ListContainer lstContainer = null;
            ComboBoxSource cmbstatus = null;
            ComboBoxSource vcmbcategory = null;
            ReportCommonDAL reportDAL = null;

            lstContainer = new ListContainer();
            reportDAL = new ReportCommonDAL(CurrUserObj);

            ds = new ReportCommonDAL(CurrUserObj).GetClientstatusData(vncatcd);
            // The two combo sources pass their column names in opposite order: description then
            // code for statuses, code then description for categories. Swapping either pair
            // changes which column fills which side of the combo source.
            cmbstatus = BLLHelper.FillComboBoxSource(ds.Tables["TblClientstatus"], "CDPSTATUSDESCRIPTION", "CDPSTATUS");
            vcmbcategory = BLLHelper.FillComboBoxSource(ds.Tables["TblClientLetOption"], "CCATCODE", "CCATDESC");
            // Replaces the empty list created at the top of the method. If tblReportMsg has no
            // rows, the message slot holds whatever FillReportMsgList returns for an empty table.
            lstmsg = BLLHelper.FillReportMsgList(ds.Tables["tblReportMsg"]);
            lstContainer.AddCollection(new Object[] { cmbstatus, vcmbcategory, lstmsg });
            response = BLLCompressor.Serialize<ListContainer>(ref lstContainer);
            return response;
            }
        /// <summary>
        /// The nullable registrar number is passed to the DAL as is. When no rows come back, the
        /// single container slot holds null rather than an empty list, so callers must test for
        /// null.
        /// </summary>
        public ServiceResponse GetRTALISTData(long? vRTINo)
            {
            ServiceResponse response = null;
            DataSet ds = null;
            ListContainer lstContainer = null;
            List<SelectedRTASC> aSelectedRTASCList = null;
            ReportCommonDAL reportDAL = null;

            lstContainer = new ListContainer();
            reportDAL = new ReportCommonDAL(CurrUserObj);

            ds = new ReportCommonDAL(CurrUserObj).GetRTAListData(vRTINo);
            aSelectedRTASCList = FillRTALISTDATASC(ds.Tables["TblRTALIST"], aSelectedRTASCList);
            if (aSelectedRTASCList.Count == 0) aSelectedRTASCList = null;
            lstContainer.AddCollection(new object[] {aSelectedRTASCList });
            response = BLLCompressor.Serialize<ListContainer>(ref lstContainer);
            return response;
            }
        /// <summary>
        /// First picks a DAL call by ReportType, each branch producing one DataTable, then maps
        /// that table by the same ReportType in FillOtherDetailsList. The parameter object is read
        /// at once with no null check, so a caller must always supply one. Each branch uses only
        /// the fields of the parameter that its DAL method takes; the rest are ignored.
        /// </summary>
        public ServiceResponse GetOtherDetailsList(OtherDetailsParamSC vOtherDetailsParamSC = null)
            {
            DataTable aDataTable = null;
            List<OtherDetailsSelectionSC> vOtherDetailsSelectionSCList = null;

            ReportCommonDAL reportDAL = new ReportCommonDAL(CurrUserObj);
            // A new report type needs a case here and a case in FillOtherDetailsList. With only
            // this case, FillOtherDetailsList matches nothing and returns null; with only the
            // mapping case, no table is fetched at all.
            switch (vOtherDetailsParamSC.ReportType)
                {
                case ReportListType.VoucherSeries:
                    // VoucherSeries and Isin use the shared ReportCommonDAL created above; every
                    // other branch builds its own specialised DAL.
                    aDataTable = reportDAL.GetVoucherSeriesList(vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.NFIRMNUMBER, vOtherDetailsParamSC.FINANCIALYEAR);
                    break;
                case ReportListType.Courier:
                    ReportCourierMasterDAL reportCourierMasterDAL = new ReportCourierMasterDAL(CurrUserObj);
                    aDataTable = reportCourierMasterDAL.GetCourierList(vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.GeneralMaster:
                    ReportGeneralMasterDAL reportGeneralMasterDAL = new ReportGeneralMasterDAL(CurrUserObj);
                    aDataTable = reportGeneralMasterDAL.GetGeneralMasterList(vOtherDetailsParamSC.CODE, vOtherDetailsParamSC.NFIRMNUMBER);
                    break;
                case ReportListType.POA:
                    ReportChequeBookMasterDAL reportChequeBookMasterDAL = new ReportChequeBookMasterDAL(CurrUserObj);
                    aDataTable = reportChequeBookMasterDAL.GetPOAListData(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.ToDate,
                        vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.Isin:
                    aDataTable = reportDAL.GetIsinList(vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.Remissier:
                    ReportRemissierDAL reportRemissierDAL = new ReportRemissierDAL(CurrUserObj);
                    aDataTable = reportRemissierDAL.GetListforRemissierCode(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.ToDate,
                        vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.Error:
                    ReportStatusOfTransactionDAL reportStatusOfTransactionDAL = new ReportStatusOfTransactionDAL(CurrUserObj);
                    aDataTable = reportStatusOfTransactionDAL.GetListFORErrorCode(vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.CashBank:
                    CashBankAndJVRegisterReportDAL reportCashBankAndJVRegisterReportDAL = new CashBankAndJVRegisterReportDAL(CurrUserObj);
                    aDataTable = reportCashBankAndJVRegisterReportDAL.GetListForCB(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.CODE,
                        vOtherDetailsParamSC.BranchCode);
                    break;
                case ReportListType.BankAcc:
                    ReportBankReconcilationDAL reportBankReconcilationDAL = new ReportBankReconcilationDAL(CurrUserObj);
                    aDataTable = reportBankReconcilationDAL.GetListForBankAC(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.CODE,
                        vOtherDetailsParamSC.BranchCode);
                    break;
                case ReportListType.IsinB:
                    // IsinB and IsinIPO take the same argument set from one DAL class but call
                    // different methods. Branch and Family below use the same class with a shorter
                    // argument list.
                    IsinBranchFamilyHoldDAL isinBranchFamilyHoldDALI = new IsinBranchFamilyHoldDAL(CurrUserObj);
                    aDataTable = isinBranchFamilyHoldDALI.GetListForIsin(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.CODE,
                        vOtherDetailsParamSC.BranchCode,
                        vOtherDetailsParamSC.FromFamilyCode,
                        vOtherDetailsParamSC.ToFamilyCode);
                    break;
                case ReportListType.Branch:
                    IsinBranchFamilyHoldDAL isinBranchFamilyHoldDALB = new IsinBranchFamilyHoldDAL(CurrUserObj);
                    aDataTable = isinBranchFamilyHoldDALB.GetListForBranch(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.Family:
                    IsinBranchFamilyHoldDAL isinBranchFamilyHoldDALF = new IsinBranchFamilyHoldDAL(CurrUserObj);
                    aDataTable = isinBranchFamilyHoldDALF.GetListForFamily(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.CODE);
                    break;
                case ReportListType.IsinIPO:
                    IsinBranchFamilyHoldDAL isinBranchFamilyHoldDALISIN = new IsinBranchFamilyHoldDAL(CurrUserObj);
                    aDataTable = isinBranchFamilyHoldDALISIN.GetListForIsinIPO(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.CODE,
                        vOtherDetailsParamSC.BranchCode,
                        vOtherDetailsParamSC.FromFamilyCode,
                        vOtherDetailsParamSC.ToFamilyCode);
                    break;
                // IsinT and IsinS share a single call, and ReportType itself is not passed on.
                // Whatever separates the two must therefore come from the parameter fields the
                // caller fills, such as isIPO.
                case ReportListType.IsinT:
                case ReportListType.IsinS:
                    TransIPOISINStatementReportDAL transIPOISINStatementReportDAL = new TransIPOISINStatementReportDAL(CurrUserObj);
                    aDataTable = transIPOISINStatementReportDAL.GetListForIsinTran(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.ToDate,
                        vOtherDetailsParamSC.CODE,
                        vOtherDetailsParamSC.BranchCode,
                        vOtherDetailsParamSC.FromFamilyCode,
                        vOtherDetailsParamSC.ToFamilyCode,
                        vOtherDetailsParamSC.isIPO);
                    break;
                case ReportListType.IsinP:
                    IsinPledgeReportDAL isinPledgeReportDAL = new IsinPledgeReportDAL(CurrUserObj);
                    aDataTable = isinPledgeReportDAL.GetListForIsinPledge(vOtherDetailsParamSC.NFIRMNUMBER,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.ToDate,
                        vOtherDetailsParamSC.CODE,
                        vOtherDetailsParamSC.BranchCode,
                        vOtherDetailsParamSC.FromFamilyCode,
                        vOtherDetailsParamSC.ToFamilyCode,
                        vOtherDetailsParamSC.NSORTORDER);
                    break;
                // The three CBJV cases call the same DAL method and differ only in the fixed
                // two-letter code passed as the second argument. The mapper then treats all three
                // the same way.
                case ReportListType.CBJVRE:
                    CBJVVoucherPrintDAL cBJVVoucherPrintDALRE = new CBJVVoucherPrintDAL(CurrUserObj);
                    aDataTable = cBJVVoucherPrintDALRE.GetListForCBJVCLient(vOtherDetailsParamSC.NFIRMNUMBER,
                        "RE",
                        vOtherDetailsParamSC.CODE,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.ToDate);
                    break;
                case ReportListType.CBJVJV:
                    CBJVVoucherPrintDAL cBJVVoucherPrintDALJV = new CBJVVoucherPrintDAL(CurrUserObj);
                    aDataTable = cBJVVoucherPrintDALJV.GetListForCBJVCLient(vOtherDetailsParamSC.NFIRMNUMBER,
                        "JV",
                        vOtherDetailsParamSC.CODE,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.ToDate);
                    break;
                case ReportListType.CBJVCLPY:
                    CBJVVoucherPrintDAL cBJVVoucherPrintDALPY = new CBJVVoucherPrintDAL(CurrUserObj);
                    aDataTable = cBJVVoucherPrintDALPY.GetListForCBJVCLient(vOtherDetailsParamSC.NFIRMNUMBER,
                        "PY",
                        vOtherDetailsParamSC.CODE,
                        vOtherDetailsParamSC.FromDate,
                        vOtherDetailsParamSC.ToDate);
                    break;
                    
                // Only the firm number is used; CODE, the dates and the branch code are ignored
                // for this type.
                case ReportListType.AccCode:
                    CBJVVoucherPrintDAL cBJVVoucherPrintDALCC = new CBJVVoucherPrintDAL(CurrUserObj);
                    aDataTable = cBJVVoucherPrintDALCC.GetListForCBCODE(vOtherDetailsParamSC.NFIRMNUMBER);
                    break;
                }
            // A ReportType with no case leaves aDataTable null, so it takes the same no-data
            // branch as an empty result.
            if (aDataTable == null || aDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");

            vOtherDetailsSelectionSCList = FillOtherDetailsList(aDataTable, vOtherDetailsParamSC.ReportType);
            // Unlike the earlier methods, the list is serialized directly rather than wrapped in a
            // ListContainer, so callers unpack a plain list.
            return  BLLCompressor.Serialize<List<OtherDetailsSelectionSC>>(ref vOtherDetailsSelectionSCList);
            }

        /// <summary>
        /// Uses the same dispatch pattern as GetOtherDetailsList for client pick lists. Every
        /// branch is mapped by one fixed column set in FillSelectedClientSCList, so each DAL result
        /// is read through the same client columns whichever report asked for it. The argument is
        /// read without a null check and must always be supplied.
        /// </summary>
        public  ServiceResponse GetNewClientDetailsList(SelectedClientSC vSelectedClientSC = null)
            {
            DataTable aDataTable = null;
            List<SelectedClientSC> vSelectedClientSCList = null;
               switch (vSelectedClientSC.ReportType)
                    {
                    case ReportListType.ClPLE:
                    RptClPledgeDetDAL rptClPledgeDetDAL = new RptClPledgeDetDAL(CurrUserObj);
                    aDataTable = rptClPledgeDetDAL.GetSingleClientListForClPledge(vSelectedClientSC.nFirmnumber,
                       vSelectedClientSC.cClientBoId,
                       vSelectedClientSC.DFROMDATE,
                       vSelectedClientSC.DTODATE);
                    break;
                case ReportListType.Crment:
                    ReportClientWiseBillSummaryDAL reportClientWiseBillSummaryDAL = new ReportClientWiseBillSummaryDAL(CurrUserObj);
                    aDataTable = reportClientWiseBillSummaryDAL.GetClientListForClientWiseNillSummary(vSelectedClientSC.nFirmnumber,
                        vSelectedClientSC.cClientBoId,
                        vSelectedClientSC.DFROMDATE,
                        vSelectedClientSC.DTODATE);
                    break;
                // The About, Admin, BoOne and BoTwo cases all use rptDematRegDAL, each calling a
                // different method with only the firm number and BO id. The request dates and
                // status are ignored for these four.
                case ReportListType.About:
                    rptDematRegDAL rptDematRegDALFH = new rptDematRegDAL(CurrUserObj);
                    aDataTable = rptDematRegDALFH.GetListForClientDematReg(vSelectedClientSC.nFirmnumber,
                        vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.Admin:
                    rptDematRegDAL rptDematRegDALFM = new rptDematRegDAL(CurrUserObj);
                    aDataTable = rptDematRegDALFM.GetListForClientDestatReg(vSelectedClientSC.nFirmnumber,
                        vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.BoOne:
                    rptDematRegDAL rptDematRegDALGH = new rptDematRegDAL(CurrUserObj);
                    aDataTable = rptDematRegDALGH.GetListForClientRematReg(vSelectedClientSC.nFirmnumber,
                        vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.BoTwo:
                    rptDematRegDAL rptDematRegDALGM = new rptDematRegDAL(CurrUserObj);
                    aDataTable = rptDematRegDALGM.GetListForClientRestatReg(vSelectedClientSC.nFirmnumber,
                        vSelectedClientSC.cClientBoId);
                    break;
                // This is the only case that passes cClientStatus, so only this list can be
                // narrowed by client status.
                case ReportListType.Super:
                    ReportSMSEmailStatusDAL reportSMSEmailStatusDALE = new ReportSMSEmailStatusDAL(CurrUserObj);
                    aDataTable = reportSMSEmailStatusDALE.GetClientListForEmailLetter(vSelectedClientSC.nFirmnumber,
                        vSelectedClientSC.DFROMDATE,
                        vSelectedClientSC.DTODATE,
                        vSelectedClientSC.cClientStatus,
                        vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.SMS:
                    ReportSMSEmailStatusDAL reportSMSEmailStatusDALS = new ReportSMSEmailStatusDAL(CurrUserObj);
                    aDataTable = reportSMSEmailStatusDALS.GetClientListForSMSLetter(vSelectedClientSC.nFirmnumber,
                        vSelectedClientSC.DFROMDATE,
                        vSelectedClientSC.DTODATE,
                        vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.AMC:
                    ReportAmcRefundDAL reportAmcRefundDAL = new ReportAmcRefundDAL(CurrUserObj);
                    aDataTable = reportAmcRefundDAL.GetClientListForAmcRefund(vSelectedClientSC.nFirmnumber,
                        vSelectedClientSC.DFROMDATE,
                        vSelectedClientSC.DTODATE,
                        vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.HVT:
                    ReportHighValueTransactionDAL reportHighValueTransactionDAL = new ReportHighValueTransactionDAL(CurrUserObj);
                    aDataTable = reportHighValueTransactionDAL.GetClientListForHighValueReport(vSelectedClientSC.nFirmnumber,
                       vSelectedClientSC.cClientBoId);
                    break;
                case ReportListType.BoSingle:
                    MailLableDAL mailLableDAL = new MailLableDAL(CurrUserObj);
                    aDataTable = mailLableDAL.GetBoSingle(vSelectedClientSC.nFirmnumber,
                        vSelectedClientSC.DFROMDATE,
                        vSelectedClientSC.DTODATE,
                        vSelectedClientSC.cClientBoId);
                    break;
                // Ignores the request's dates and passes a fixed, very wide range instead, so this
                // list is not narrowed by date. ParseExact with the dd/MM/yyyy pattern and the
                // invariant culture makes the parsing independent of the server's culture
                // settings.
                case ReportListType.Unsed:
                    ReportUnusedSlipDAL reportUnusedSlipDAL = new ReportUnusedSlipDAL(CurrUserObj);
                    string fromDate = "01/01/1980";
                    string todate = "31/12/2999";
                    aDataTable = reportUnusedSlipDAL.GetClientList(vSelectedClientSC.nFirmnumber,
                         DateTime.ParseExact(fromDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture),
                         DateTime.ParseExact(todate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture),
                         vSelectedClientSC.cClientBoId);
                    break;

                // Passes the request's own dates and BO id to ClientQueryDAL, unlike the fixed
                // range used for unused slips.
                case ReportListType.BoList:
                    ClientQueryDAL reportBoListDAL = new ClientQueryDAL(CurrUserObj);
                    aDataTable = reportBoListDAL.GetClientList(vSelectedClientSC.nFirmnumber,
                         vSelectedClientSC.DFROMDATE,
                         vSelectedClientSC.DTODATE,
                         vSelectedClientSC.cClientBoId);
                    break;
                }
            
            if (aDataTable == null || aDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
            vSelectedClientSCList = FillSelectedClientSCList(aDataTable);
            return BLLCompressor.Serialize<List<SelectedClientSC>>(ref vSelectedClientSCList);
            }
        /// <summary>
        /// Returns the report message rows for one code. The code goes to the DAL unchanged, and
        /// the list is serialized directly without a container.
        /// </summary>
        public ServiceResponse GetReportmsg(string vCode)
            {
            DataTable aDataTable = null;
            List<LetterReportMessageSC> vLetterReportMessageSCList = new List<LetterReportMessageSC>();

            ReportCommonDAL reportDAL = new ReportCommonDAL(CurrUserObj);
            aDataTable = reportDAL.GetReportmsg(vCode);
            if (aDataTable == null || aDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
            // Replaces the empty list created above with the rows mapped from the DAL table.
            vLetterReportMessageSCList = BLLHelper.FillReportMsgList(aDataTable);
            return BLLCompressor.Serialize<List<LetterReportMessageSC>>(ref vLetterReportMessageSCList);
            }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds one CompanySC per row, reading each column by name through BLLConverter.
        /// CRTAISINADDRESS alone is read with TryGetString instead of GetString. An empty table
        /// gives an empty list, and a null table throws when Rows is read.
        /// </summary>
        public static List<CompanySC> FillvwRptCompanyAddrParameterSettingSC(DataTable vDataTable)
            {
            List<CompanySC> mCompanySCList = new List<CompanySC>();
            mCompanySCList = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new CompanySC
                {
                    CADDRESS1 = BLLConverter.GetString(dr, "CADDRESS2"),
                    CADDRESS2 = BLLConverter.GetString(dr, "CADDRESS1"),
                    CADDRESS3 = BLLConverter.GetString(dr, "CADDRESS3"),
                    CCITY = BLLConverter.GetString(dr, "CCITY"),
                    CSTATE = BLLConverter.GetString(dr, "CSTATE"),
                    CPIN = BLLConverter.GetString(dr, "CPIN"),
                    CTELEPHONE = BLLConverter.GetString(dr, "CTELEPHONE"),
                    CEMAIL    = BLLConverter.GetString(dr, "CEMAIL"),
                    CFAX      = BLLConverter.GetString(dr, "CFAX"),
                    CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                    CSEBINUMBER  = BLLConverter.GetString(dr, "CSEBINUMBER"),
                    CSTREGNUMBER = BLLConverter.GetString(dr, "CSTREGNUMBER"),
                    DSTREGDDATE  = BLLConverter.GetDateTime(dr, "DSTREGDDATE"),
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
            return mCompanySCList;
            }
        /// <summary>
        /// The incoming list is never read: it is overwritten at once, and a new list built from
        /// the rows is always returned. The bill date column fills DDATE, and the transaction start
        /// and end date columns fill their matching properties.
        /// </summary>
        public static List<ReportDateSC> FillvwRptBillDateSC(DataTable vDataTable, List<ReportDateSC> mBillDateSC)
    {
    mBillDateSC = new List<ReportDateSC>();
    mBillDateSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                  new ReportDateSC
                  {
                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber"),
                      DDATE = BLLConverter.GetDateTime(dr, "Dbilldate"),
                      DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "Dendtransactiondate"),
                      DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "Dstarttransactiondate")
                  }).ToList();
    return mBillDateSC;
                }
       /// <summary>
       /// Maps branch rows one to one, and the passed list is discarded just as in the date helper.
       /// Several column names differ from their property names: cBranchzip fills CBRANCHPIN,
       /// cBranchPhone1 fills CBRANCHPHONE and cRoCode fills CREGIONCODE.
       /// </summary>
       public static List<BranchMasterSC> vwBranchMasterSC(DataTable vDataTable, List<BranchMasterSC> mBranchMasterSC)
                {
                mBranchMasterSC = new List<BranchMasterSC>();
                mBranchMasterSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                  new BranchMasterSC
                                  {
                                      NDPID = BLLConverter.GetInt32(dr, "nDpId"),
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
                                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber")
                                  }).ToList();
                return mBranchMasterSC;
                }
    
        /// <summary>
        /// Maps family rows to FamilyMasterSC, including the branch code each family belongs to.
        /// The passed list is replaced by a new one.
        /// </summary>
        public static List<FamilyMasterSC> vwFamilyMasterSC(DataTable vDataTable, List<FamilyMasterSC> mFamilyMasterSC)
                {
                mFamilyMasterSC = new List<FamilyMasterSC>();
                mFamilyMasterSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                  new FamilyMasterSC
                                      {
                                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                        NDPID = BLLConverter.GetInt32(dr, "nDpid"),
                                        CFAMILYCODE = BLLConverter.GetString(dr, "cFamilyCode"),
                                        CFAMILYNAME = BLLConverter.GetString(dr, "cFamilyName") ,
                                        CBRANCHCODE =BLLConverter.GetString(dr, "cBranchCode")
                                  }).ToList();
            return mFamilyMasterSC;
                }
        /// <summary>
        /// Reads NRTACODE as a 64-bit value, matching the long number GetRTALISTData accepts. An
        /// empty table yields an empty list, which the caller then turns into null.
        /// </summary>
        public static List<SelectedRTASC> FillRTALISTDATASC(DataTable vDataTable, List<SelectedRTASC> mSelectedRTASC)
                {
                mSelectedRTASC = new List<SelectedRTASC>();
                mSelectedRTASC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                  new SelectedRTASC
                                  {
                                      NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
                                      CRTANAME = BLLConverter.GetString(dr, "CRTANAME")
                                  }).ToList();
                return mSelectedRTASC;
                }

        /// <summary>
        /// Pairs each status code with its description. As in the other helpers, the incoming list
        /// is replaced, not filled.
        /// </summary>
        public static List<ClientStatusSC> FillClientStatusSC(DataTable vDataTable, List<ClientStatusSC> mClientStatusSC)
                {
                mClientStatusSC = new List<ClientStatusSC>();
                mClientStatusSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                  new ClientStatusSC
                                  {
                                      CDPSTATUS = BLLConverter.GetString(dr, "CDPSTATUS"),
                                      CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION")
                                  }).ToList();
                return mClientStatusSC;
                }
        /// <summary>
        /// Reads Rows before anything else, so a null table throws NullReferenceException here. An
        /// empty table or a report type with no case returns null. Every case sets CCODE and CDESC
        /// from its own column names. NFIRMNUMBER is filled only where the source table has that
        /// column, and it keeps the model default elsewhere. CDESC1 is set only for GeneralMaster,
        /// where it holds the branch code, and for CashBank, where it holds the DP id as text.
        /// </summary>
        private List<OtherDetailsSelectionSC> FillOtherDetailsList(DataTable vDataTable, ReportListType vReportListType)
                {
                List<OtherDetailsSelectionSC> mOtherDetailsSelectionSC = null;
                if (vDataTable.Rows.Count == 0) return null;
                switch (vReportListType)
                        {
                    case ReportListType.VoucherSeries:
                        // Series code and description become the code and description pair.
                        mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                            new OtherDetailsSelectionSC
                                                                {
                                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                                CCODE = BLLConverter.GetString(dr, "cseriescode"),
                                                                CDESC = BLLConverter.GetString(dr, "cseriesdescription")
                                                                }).ToList();
                        break;
                    case ReportListType.Remissier:
                        mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                            new OtherDetailsSelectionSC
                                                            {
                                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                                CCODE = BLLConverter.GetString(dr, "cRemissiercode"),
                                                                CDESC = BLLConverter.GetString(dr, "cRemissiername"),
                                                            }).ToList();
                        break;
                    case ReportListType.Courier:
                        mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                            new OtherDetailsSelectionSC
                                                            {
                                                                CCODE = BLLConverter.GetString(dr, "ccouriercode"),
                                                                CDESC = BLLConverter.GetString(dr, "ccouriername")
                                                            }).ToList();
                        break;
                    case ReportListType.GeneralMaster:
                        mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                           new OtherDetailsSelectionSC
                                                               {
                                                                   NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                                   CCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                                                                   CDESC = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                                                                   CDESC1 = BLLConverter.GetString(dr, "CBRANCHCODE")
                                                               })
                                               .ToList();
                        break;
                    case ReportListType.POA:
                        // For POA rows the master POA id becomes the code and the POA name the
                        // description.
                        mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                            new OtherDetailsSelectionSC
                                                                {
                                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                                CDESC = BLLConverter.GetString(dr, "cpoaname"),
                                                                CCODE = BLLConverter.GetString(dr, "cmasterpoaid")

                                                                 }).ToList();
                        break;
                    case ReportListType.Isin:
                        mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                            new OtherDetailsSelectionSC
                                                                {
                                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                                CDESC = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                                CCODE = BLLConverter.GetString(dr, "CISINCODE")

                                                                }).ToList();
                        break;
                    case ReportListType.Error:
                        mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                            new OtherDetailsSelectionSC
                                                            {
                                                                CDESC   = BLLConverter.GetString(dr, "cerrordescription"),
                                                                CCODE   = BLLConverter.GetString(dr, "cerrorcode"),
                                                            }).ToList();
                        break;
                     case ReportListType.BankAcc:
                        mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                                  new OtherDetailsSelectionSC
                                                                      {
                                                                          CCODE = BLLConverter.GetString(dr, "caccountcode"),
                                                                          CDESC = BLLConverter.GetString(dr, "caccountname"),
                                                                          NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
                                                                      }).ToList();
                        break;
                    case ReportListType.CashBank:
                        mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                                  new OtherDetailsSelectionSC
                                                                      {
                                                                          CCODE = BLLConverter.GetString(dr, "caccountcode"),
                                                                          CDESC = BLLConverter.GetString(dr, "caccountname"),
                                                                          CDESC1 = Convert.ToString(BLLConverter.GetInt32(dr, "NDPID")),
                                                                          NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
                                                                      }).ToList();
                        break;
                    // The five ISIN report types share one mapping from the ISIN code and short
                    // name, whichever DAL produced the table.
                    case ReportListType.IsinB:
                    case ReportListType.IsinIPO:
                    case ReportListType.IsinT:
                    case ReportListType.IsinS:
                    case ReportListType.IsinP:
                                mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                                        new OtherDetailsSelectionSC
                                                                            {
                                                                                CCODE = BLLConverter.GetString(dr, "cisincode"),
                                                                                CDESC = BLLConverter.GetString(dr, "cisinshortname")
                                                                            }).ToList();
                        break;
                    case ReportListType.Branch:
                                mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                                        new OtherDetailsSelectionSC
                                                                            {
                                                                                CCODE = BLLConverter.GetString(dr, "cbranchcode"),
                                                                                CDESC = BLLConverter.GetString(dr, "cbranchname")
                                                                            }).ToList();
                        break;
                    case ReportListType.Family:
                                mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                                        new OtherDetailsSelectionSC
                                                                            {
                                                                                CCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                                                                CDESC = BLLConverter.GetString(dr, "CFAMILYNAME")
                                                                            }).ToList();
                        break;
                    // The three voucher print types list clients, so each row maps to a BO id and
                    // client name.
                    case ReportListType.CBJVRE:
                    case ReportListType.CBJVCLPY:
                    case ReportListType.CBJVJV:
                                mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                                    new OtherDetailsSelectionSC
                                                                        {
                                                                            CCODE = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                            CDESC = BLLConverter.GetString(dr, "CCLIENTNAME")
                                                                        }).ToList();
                        break;
                    case ReportListType.AccCode:
                                // Account code pick rows carry no firm number, matching the DAL
                                // call that takes only the firm as input.
                                mOtherDetailsSelectionSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                                    new OtherDetailsSelectionSC
                                                                        {
                                                                            CCODE = BLLConverter.GetString(dr, "caccountcode"),
                                                                            CDESC = BLLConverter.GetString(dr, "caccountname")
                                                                        }).ToList();
                        break;
                        }
                return mOtherDetailsSelectionSC;
                }
        /// <summary>
        /// One mapping serves every client report type, reading firm, BO id, name, branch, family,
        /// group and status by fixed column names. An empty table returns null, and a null table
        /// throws when Rows is read.
        /// </summary>
        private List<SelectedClientSC> FillSelectedClientSCList(DataTable vDataTable)
                {
                List<SelectedClientSC> mSelectedClientSC = null;
                if (vDataTable.Rows.Count == 0) return null;
                mSelectedClientSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                        new SelectedClientSC
                                                            {
                                                                nFirmnumber   = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                                cClientBoId   = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                cClientName   = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                                cBranchCode   = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                                cFamilyCode   = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                                                cGroupCode    = BLLConverter.GetString(dr, "CGROUPCODE"),
                                                                cClientStatus = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                                                             
                                                            }).ToList();
                return mSelectedClientSC;
                }
        #endregion
        }
    }
