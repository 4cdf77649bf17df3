/*
 * Builds financial statement report data for clients. Each public method creates a
 * ReportFinancialStDAL for the current user, reads a DataTable or DataSet from it, and maps rows
 * into model lists with the static Fill helpers. Results are then wrapped by
 * BLLCompressor.Serialize into a ServiceResponse, or returned in a dictionary. The user object
 * given to the constructor is the only shared state. It is handed to every DAL instance, and its
 * CISDISABLEMASK value is passed into row mapping for the phone and email fields.
 */
using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Reports
{
    /// <summary>
    /// Each instance is bound to one user at construction and keeps no other state between calls,
    /// so its methods can be called in any order.
    /// </summary>
    public sealed class ReportFinancialStBLL
    {
        /// <summary>
        /// Set only by the constructor. It is passed to every ReportFinancialStDAL created here,
        /// and its CISDISABLEMASK is read whenever ledger rows are mapped.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportFinancialStBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns null, not a serialized empty list, when the DAL query yields no rows, because
        /// FillSelectedClientSC maps an empty table to null. The final DAL argument is always
        /// passed as null here.
        /// </summary>
        public ServiceResponse GetFinancialStSingle(int vFirmnumber, string vFinancialyear, string vBoid, string vBoidlike, string vOnlyBo)
        {
            List<SelectedClientSC> mSelectedClientSC = null;
            ReportFinancialStDAL objDAL = null;
            DataTable vDataTable = null;
            objDAL = new ReportFinancialStDAL(CurrUserObj);
            vDataTable = objDAL.GetClientFinancialStSingle(vFirmnumber, vFinancialyear, vBoid, vBoidlike, vOnlyBo, null);
            mSelectedClientSC = FillSelectedClientSC(vDataTable);
            // Serialization happens only for a non-empty list, so callers must handle a null
            // ServiceResponse meaning that no client matched.
            if (mSelectedClientSC != null)
                return BLLCompressor.Serialize<List<SelectedClientSC>>(ref mSelectedClientSC);
            else
                return null;
        }

        /// <summary>
        /// Lists the financial years available for the firm. FillFinancialStSetupYearSC returns
        /// null for an empty table, so the reference passed to Serialize can be null, unlike the
        /// initial empty list.
        /// </summary>
        public ServiceResponse GetFinancialStSetupYear(int vFirmnumber)
        {
            List<ReportFinancialYearSC> mReportFinancialYearSC = new List<ReportFinancialYearSC>();
            ReportFinancialStDAL objDAL = null;
            DataTable vDataTable = null;
            objDAL = new ReportFinancialStDAL(CurrUserObj);
            vDataTable = objDAL.GetClientFinancialStSetupYear(vFirmnumber);
            mReportFinancialYearSC = FillFinancialStSetupYearSC(vDataTable);
            return BLLCompressor.Serialize<List<ReportFinancialYearSC>>(ref mReportFinancialYearSC);
        }

        /// <summary>
        /// Report output type picks the shape of the response. PDF and EXCEL put the address list
        /// and the raw ledger list into the container, while any other type is treated as a preview
        /// and gets one list of mapped ReportFinancialSC rows.
        /// </summary>
        public ServiceResponse GetFinancialStDataPrint(ServiceRequest vServiceRequest)
        {
            FinancialSC mFinancialSC = BLLCompressor.DeSerialize<FinancialSC>(vServiceRequest);
            ReportFinancialStDAL mStatementDAL = new ReportFinancialStDAL(CurrUserObj);
            List<vwRptClientAddrSC> mAdress = null;
            List<vwRptGlobBillLedgerSC> mCDSLLEDGER = null;
            DataSet dataSet = null;
            ListContainer listContainer = new ListContainer();
            if (mFinancialSC.REPORTOUTPUTTYPE == ReportOutputType.PDF || mFinancialSC.REPORTOUTPUTTYPE == ReportOutputType.EXCEL)
            {
                dataSet = mStatementDAL.GetClientFinancialStReport(mFinancialSC);
                // The address and ledger tables are looked up by name ("TblAdress",
                // "TBLCDSLLEDGER"), so these names must match the table names the DAL gives its
                // DataSet.
                mAdress = ReportHoldingBLL.FillvwRptClientAddrSC(dataSet.Tables["TblAdress"], CurrUserObj.CISDISABLEMASK);
                mCDSLLEDGER = ReportGlobBillBLL.FillvwGlobBillLedgerSC(dataSet.Tables["TBLCDSLLEDGER"]);
                // The lists are added to the container before the empty check. The "No data found"
                // message is raised after mapping in this branch, not before it as in the preview
                // branch.
                listContainer.AddCollection(mAdress, mCDSLLEDGER);
                if(mCDSLLEDGER.Count == 0)
                    DALException.SendMessage("No data found for this criteria.");
            }
            else//For Preview
            {
                List<ReportFinancialSC> mvwRptLedgerSC = new List<ReportFinancialSC>();
                // Preview path, the same as GetScreenFinancialStDataPreview: the row count is
                // checked before mapping. FillReportFinancialSC would map an empty ledger table to
                // null.
                dataSet = new ReportFinancialStDAL(CurrUserObj).GetClientFinancialStReport(mFinancialSC);
                if (dataSet.Tables["TBLCDSLLEDGER"].Rows.Count == 0)
                    DALException.SendMessage("No data found for this criteria.");
                // isCallFromLetter is false, so every ledger row is mapped and the BOID argument
                // is ignored.
                mvwRptLedgerSC = FillReportFinancialSC(dataSet.Tables["TBLCDSLLEDGER"], mFinancialSC.FinancialYear, CurrUserObj.CISDISABLEMASK, false, null);
                listContainer.Add(mvwRptLedgerSC);
            }
            return BLLCompressor.Serialize<ListContainer>(ref listContainer);
        }

        /// <summary>
        /// Same DAL query, empty check and mapping as the preview branch of
        /// GetFinancialStDataPrint, with the request always handled as a preview.
        /// </summary>
        public ServiceResponse GetScreenFinancialStDataPreview(ServiceRequest vFinancialSC)
        {
            FinancialSC financial = BLLCompressor.DeSerialize<FinancialSC>(vFinancialSC);
            ListContainer finalPreviewData = new ListContainer();
            List<ReportFinancialSC> mvwRptLedgerSC = new List<ReportFinancialSC>();
            DataSet dataSet = new DataSet();
            dataSet = new ReportFinancialStDAL(CurrUserObj).GetClientFinancialStReport(financial);
            if (dataSet.Tables["TBLCDSLLEDGER"].Rows.Count == 0)
                DALException.SendMessage("No data found for this criteria.");
            mvwRptLedgerSC = FillReportFinancialSC(dataSet.Tables["TBLCDSLLEDGER"], financial.FinancialYear, CurrUserObj.CISDISABLEMASK, false, null);
            finalPreviewData.Add(mvwRptLedgerSC);
            return BLLCompressor.Serialize<ListContainer>(ref finalPreviewData);
        }

        /// <summary>
        /// Returns the mapped ledger rows without serialization, keyed by name in a dictionary.
        /// </summary>
        public Dictionary<string, object> GetReportData(FinancialSC vFinancialSC)
        {
            DataSet dataSet = new DataSet();
            dataSet = new ReportFinancialStDAL(CurrUserObj).GetClientFinancialStReport(vFinancialSC);
            if (dataSet.Tables["TBLCDSLLEDGER"].Rows.Count == 0)
                DALException.SendMessage("No data found for this criteria.");
            List<ReportFinancialSC> mvwRptLedgerSC = FillReportFinancialSC(dataSet.Tables["TBLCDSLLEDGER"], vFinancialSC.FinancialYear, CurrUserObj.CISDISABLEMASK, false, null);
            var dictResult = new Dictionary<string, object>();
            // "FinancialSt" is the only key added, and readers of the dictionary must use this
            // exact string to get the list.
            dictResult.Add("FinancialSt", mvwRptLedgerSC);
            return dictResult;
        }

        /// <summary>
        /// Maps ledger rows into ReportFinancialSC objects. An empty table gives null, not an empty
        /// list. vUsername is passed CurrUserObj.CISDISABLEMASK by every caller in this class, and
        /// is forwarded unchanged to ReportHoldingBLL.getmobile and getemail for the phone and
        /// email fields.
        /// </summary>
        public static List<ReportFinancialSC> FillReportFinancialSC(DataTable vDataTable, string vFinancialYear, string vUsername, bool isCallFromLetter = false, string ClientBOID = null)
        {
            List<ReportFinancialSC> mvwRptLedgerSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                // In letter mode only rows whose CCLIENTBOID equals ClientBOID are kept. Example:
                // with rows for BOIDs X, X and Y and ClientBOID X, two objects are produced.
                if (isCallFromLetter == true)
                {
                    // This early null return is needed because CopyToDataTable throws
                    // InvalidOperationException when its source has no rows, so a BOID with no
                    // matching rows would otherwise fail in the query below.
                    if (!vDataTable.AsEnumerable().ToList().Any(x => x.Field<string>("CCLIENTBOID") == ClientBOID))
                        return null;
                }
                CalculateCrDr objcrdr = new CalculateCrDr();
                // When isCallFromLetter is false, every row of the table is mapped. Otherwise the
                // matching rows are first copied into a new DataTable and then mapped.
                mvwRptLedgerSC = (from dr in (isCallFromLetter == false ? vDataTable.Rows.Cast<DataRow>() : vDataTable.AsEnumerable().ToList().Where(x => x.Field<string>("CCLIENTBOID") == ClientBOID).CopyToDataTable().Rows.Cast<DataRow>())
                                  select new ReportFinancialSC()
                                  { INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")), CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"), CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"), CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"), CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"), CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"), CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"), CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"), CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"), CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"), CCLIENTSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRY"), CCLIENTSTATECOUNTRYPIN = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRYPIN"), CCLIENTPHONEFAXNO = ReportHoldingBLL.getmobile(BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"), vUsername), CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"), CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"), CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"), CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"), CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"), CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"), CGUARDIANNAME = BLLConverter.GetString(dr, "CGUARDIANNAME"), CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"), CEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"), vUsername), CEMAILADDRESSCC =BLLConverter.GetString(dr, "CEMAILADDRESSCC"), CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"), CDLEDGERDATE = BLLConverter.GetString(dr, "CDLEDGERDATE"), CLEDGERVOUCHERNUMBER = BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER") == "-A" ? " " : BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER"), CBANKCODE = BLLConverter.GetString(dr, "CBANKCODE"), CBANKCHEQUENO = BLLConverter.GetString(dr, "CBANKCHEQUENO"), CLEDGERNARRATION = BLLConverter.GetString(dr, "CLEDGERNARRATION"), CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"), NLEDGERDEBITAMT = BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"), NLEDGERCREDITAMT = BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"), CDEBITCREDIT = BLLConverter.GetString(dr, "CDEBITCREDIT"), NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"), DDATE = BLLConverter.GetDateTime(dr, "DDATE"), NBANKRECO = BLLConverter.GetInt32(dr, "NBANKRECO"), NBALQTY = BLLConverter.GetDouble(dr, "NBALQTY")
                                     , cBalance = BLLConverter.GetString(dr, "cBalance"), cMode = BLLConverter.GetString(dr, "Cmode"), CFINANCIALYEAR = vFinancialYear, CITPANNUMBER = BLLConverter.GetString(dr, "citpannumber")
                                  }).ToList();
                return mvwRptLedgerSC;
            }
        }
        /// <summary>
        /// Derives a short transaction label from the debit/credit flag and the voucher number. The
        /// "A" flag wins over any voucher. For example, ("A", "JV01") gives "Opng", ("D", "PY0045")
        /// gives "Pymt", ("D", "BL123") gives "Bill", and ("D", "") gives an empty string.
        /// </summary>
        public static string GetMode(string vCreditDebit, string vVoucherNo)
        {
            string strRes = string.Empty;
            if (vCreditDebit == "A")
                strRes = "Opng";
            else
            {
                // Only an empty voucher skips the prefix check. Any other voucher must have at
                // least two characters, because Substring(0, 2) throws ArgumentOutOfRangeException
                // for a one-character string, and a null voucher also reaches Substring.
                if (vVoucherNo != "")
                {
                    string strbilno = vVoucherNo.Substring(0, 2);
                    switch (strbilno)
                    {
                        case "JV":
                            strRes = "Jrnl";
                            break;
                        case "PY":
                            strRes = "Pymt";
                            break;
                        case "RE":
                            strRes = "Rcpt";
                            break;
                        case "OP":
                            strRes = "Opng";
                            break;
                        // Any prefix other than JV, PY, RE or OP counts as a bill, including
                        // lowercase forms such as "jv", because the switch compares with case
                        // sensitivity.
                        default:
                            strRes = "Bill";
                            break;
                    }
                }
            }
            return strRes;
        }
        /// <summary>
        /// Maps client master rows into SelectedClientSC objects, one object per row. An empty
        /// table gives null, which GetFinancialStSingle turns into a null response.
        /// </summary>
        private static List<SelectedClientSC> FillSelectedClientSC(DataTable vDataTable)
        {
            List<SelectedClientSC> mSelectedClientSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                mSelectedClientSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                     select new SelectedClientSC()
                                     {
                                         // nFirmnumber and nCustomerStatuscode are read as
                                         // integers and every other field as a string. Each column
                                         // name must exist in the DAL result for its converter to
                                         // read it.
                                         nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"), cClientBoId = BLLConverter.GetString(dr, "cClientBoId"), cClientName = BLLConverter.GetString(dr, "cClientName"), cBranchCode = BLLConverter.GetString(dr, "cBranchCode"), cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"), cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                                         cClientPOA = BLLConverter.GetString(dr, "cClientPOA"), cNoHolding = BLLConverter.GetString(dr, "cNoHolding"), cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"), cClientAddress2 = BLLConverter.GetString(dr, "cClientAddress2"), cClientAddress3 = BLLConverter.GetString(dr, "cClientAddress3"), cClientCity = BLLConverter.GetString(dr, "cClientCity"), cClientState = BLLConverter.GetString(dr, "cClientState"), cClientCountry = BLLConverter.GetString(dr, "cClientCountry"), cClientPincode = BLLConverter.GetString(dr, "cClientPincode"), cClientTelephoneno = BLLConverter.GetString(dr, "cClientTelephoneno"), cClientFaxno = BLLConverter.GetString(dr, "cClientFaxno"),
                                         cITPanNumber = BLLConverter.GetString(dr, "cITPanNumber"), cEmailAddress = BLLConverter.GetString(dr, "cEmailAddress"), cPClientAddress1 = BLLConverter.GetString(dr, "cPClientAddress1"), cPClientAddress2 = BLLConverter.GetString(dr, "cPClientAddress2"), cPClientAddress3 = BLLConverter.GetString(dr, "cPClientAddress3"), cPClientcity = BLLConverter.GetString(dr, "cPClientcity"), cPClientstate = BLLConverter.GetString(dr, "cPClientstate"), cPClientCountry = BLLConverter.GetString(dr, "cPClientCountry"), cPClientPincode = BLLConverter.GetString(dr, "cPClientPincode"), cPTelindicator = BLLConverter.GetString(dr, "cPTelindicator"), cPClientTelephoneno = BLLConverter.GetString(dr, "cPClientTelephoneno"), cPClientFaxno = BLLConverter.GetString(dr, "cPClientFaxno"), cPEmailAddress = BLLConverter.GetString(dr, "cPEmailAddress"),
                                         cCustomerCategorycode = BLLConverter.GetString(dr, "cCustomerCategorycode"), nCustomerStatuscode = BLLConverter.GetInt32(dr, "nCustomerStatuscode"), CCUSTOMERSUBSTATUSCODE = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUSCODE"), cCustomereducationcode = BLLConverter.GetString(dr, "cCustomereducationcode"), cEasiFacility = BLLConverter.GetString(dr, "cEasiFacility"), cEasiestFacility = BLLConverter.GetString(dr, "cEasiestFacility"), cOmittransactionstatement = BLLConverter.GetString(dr, "cOmittransactionstatement"), cOmitBoHoldingStatement = BLLConverter.GetString(dr, "cOmitBoHoldingStatement"), cOmitBill = BLLConverter.GetString(dr, "cOmitBill"),
                                         cOmitTranstmtWhileBillPrn = BLLConverter.GetString(dr, "cOmitTranstmtWhileBillPrn"), cFreezaccount = BLLConverter.GetString(dr, "cFreezaccount"), cDigitalStatus = BLLConverter.GetString(dr, "cDigitalStatus"), cdpaccount = BLLConverter.GetString(dr, "cdpaccount"), CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE")
                                     }).ToList();
                return mSelectedClientSC;
            }
        }
        /// <summary>
        /// Produces one ReportFinancialYearSC per row, filling only CFINANCIALYEAR. An empty table
        /// gives null, so the empty list created first is used only when rows exist and is then
        /// replaced by the query result.
        /// </summary>
        private static List<ReportFinancialYearSC> FillFinancialStSetupYearSC(DataTable vDataTable)
        {
            List<ReportFinancialYearSC> mReportFinancialYearSC = new List<ReportFinancialYearSC>();
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                mReportFinancialYearSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                          select new ReportFinancialYearSC()
                                          {
                                              CFINANCIALYEAR = BLLConverter.GetString(dr, "CFINANCIALYEAR")
                                          }
                                          ).ToList();
                return mReportFinancialYearSC;
            }
        }
        /// <summary>
        /// The incoming list argument is replaced before it is read, so the result depends only on
        /// vDataTable, and callers must use the return value. Unlike the other Fill helpers this
        /// one does no row-count check, so an empty table gives an empty list rather than null.
        /// dDate is read as a string here, while FillReportFinancialSC reads its DDATE as a
        /// DateTime.
        /// </summary>
        public static List<vwRptLedgerSC> FillvwLedgerSC(DataTable vDataTable, List<vwRptLedgerSC> mRptLedgerSC)
        {
            mRptLedgerSC = new List<vwRptLedgerSC>();
            mRptLedgerSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                            select new vwRptLedgerSC()
                            {
                                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"), cClientBoId = BLLConverter.GetString(dr, "cClientBoId"), cDLedgerDate = BLLConverter.GetString(dr, "cDLedgerDate"), cLedgerVoucherNumber = BLLConverter.GetString(dr, "cLedgerVoucherNumber"), cBankCode = BLLConverter.GetString(dr, "cBankCode"), cBankChequeNo = BLLConverter.GetString(dr, "cBankChequeNo"), cLedgerNarration = BLLConverter.GetString(dr, "cLedgerNarration"), nLedgerDebitAmt = BLLConverter.GetDouble(dr, "nLedgerDebitAmt"), nLedgerCreditAmt = BLLConverter.GetDouble(dr, "nLedgerCreditAmt"), nBalqty = BLLConverter.GetDouble(dr, "nBalqty"), dDate = BLLConverter.GetString(dr, "dDate")
                            }).ToList();
            return mRptLedgerSC;
        }
    }
}
