/*
 * Loads client and ledger data for depository statements through ReportFinancialStDAL and turns
 * the returned DataTables into typed row lists. Each entry point creates a DAL object for the
 * current user and asks it for a DataSet or DataTable. It then maps the rows with the static Fill
 * methods and wraps the results in a ListContainer or Dictionary. Service-facing methods
 * deserialize the request with BLLCompressor and serialize the reply the same way. The user object
 * given to the constructor is the only shared state; its CISDISABLEMASK value goes to every
 * mapping step that handles phone or e-mail fields.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;
using BLL.Reports;
using Model;
using Model.Authentication;
using Model.Reports;
using DAL.Reports;
using DAL;

namespace BLL.Reports
{
    /// <summary>
    /// Stateless apart from the user object, so one instance can serve several report calls for the
    /// same user.
    /// </summary>
    public sealed class ReportFinancialStBLL
    {
        /// <summary>
        /// Passed to every ReportFinancialStDAL created here, and the source of the CISDISABLEMASK
        /// flag used when phone and e-mail values are mapped.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        /// <summary>
        /// The user object must be set before any method runs, because every method reads
        /// CurrUserObj without checking for null.
        /// </summary>
        public ReportFinancialStBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the client list for the selection screen, or null when the DAL returns no rows.
        /// The four string filters go to the DAL unchanged.
        /// </summary>
        public ServiceResponse GetFinancialStSingle(int vFirmnumber, string vFinancialyear, string vBoid, string vBoidlike,string vOnlyBo)
        {
            List<SelectedClientSC> SeletdClient = null;
            ReportFinancialStDAL ReportFinancialSt = null;
            DataTable DtSelectedClient = null;
            ReportFinancialSt = new ReportFinancialStDAL(this.CurrUserObj);
            DtSelectedClient = ReportFinancialSt.GetClientFinancialStSingle(vFirmnumber, vFinancialyear, vBoid, vBoidlike,vOnlyBo);
            // FillSelectedClientSC returns null for an empty table, which is what turns an empty
            // lookup into a null response on the next line.
            SeletdClient = FillSelectedClientSC(DtSelectedClient);
            // Serialize takes the list by ref, so SeletdClient is the variable handed to the
            // compressor rather than a copy of the list.
            if (SeletdClient != null) return BLLCompressor.Serialize(ref SeletdClient);
            else return null;
        }

        /// <summary>
        /// The shape of the reply depends on REPORTOUTPUTTYPE. Print and Preview get two
        /// collections (addresses and ledger rows) for the report layout, and any other output type
        /// gets one flat list of ReportFinancialSC rows.
        /// </summary>
        public ServiceResponse GetFinancialStDataPrint(ServiceRequest vServiceRequest)
        {
            FinancialSC FinancialData = BLLCompressor.DeSerialize<FinancialSC>(vServiceRequest);
            ReportFinancialStDAL ReportFinancialSt = new ReportFinancialStDAL(this.CurrUserObj);
            List<vwRptClientAddrSC> AddressList = null;
            List<vwRptGlobBillLedgerSC> LedgerList = null;
            DataSet ClientSOA = null;
            ListContainer ContainerObj = new ListContainer();

            // The report layout binds address and ledger data as separate sources, so this branch
            // keeps the two tables apart instead of merging them into one row type.
            if (FinancialData.REPORTOUTPUTTYPE == ReportOutputType.Print || FinancialData.REPORTOUTPUTTYPE == ReportOutputType.Preview)
            {
                ClientSOA = ReportFinancialSt.GetClientFinancialStReport(FinancialData);
                // Address rows are mapped by the shared holding-report mapper, which also receives
                // the user's mask flag for contact fields.
                AddressList = ReportHoldingBLL.FillvwRptClientAddrSC(ClientSOA.Tables["TblAdress"], CurrUserObj.CISDISABLEMASK);
                LedgerList = ReportGlobBillBLL.FillvwGlobBillLedgerSC(ClientSOA.Tables["Tblledger"]);
                // The container is filled before the empty check, so the add happens even when
                // LedgerList has no rows.
                ContainerObj.AddCollection(AddressList, LedgerList);
                // The empty check is made on the ledger list only; an address table with rows does
                // not count as data.
                if (LedgerList.Count == 0) DALException.SendMessage("No data found for this criteria.");
            }
            else
            {
                // In the screen branch the ledger table already carries address and contact
                // columns per row, so one flat list is enough.
                var FinancialStSC = new List<ReportFinancialSC>();
                ClientSOA = new ReportFinancialStDAL(this.CurrUserObj).GetClientFinancialStReport(FinancialData);
                // The check here comes before mapping. FillReportFinancialSC would otherwise
                // return null for an empty table.
                if (ClientSOA.Tables["TblLedger"].Rows.Count == 0) DALException.SendMessage("No data found for this criteria.");
                FinancialStSC = FillReportFinancialSC(ClientSOA.Tables["TblLedger"], FinancialData.FinancialYear, CurrUserObj.CISDISABLEMASK);
                ContainerObj.Add(FinancialStSC);
            }
            return BLLCompressor.Serialize(ref ContainerObj);
        }

        /// <summary>
        /// Does the same as the non-print branch of GetFinancialStDataPrint, whatever output type
        /// the request names.
        /// </summary>
        public ServiceResponse GetScreenFinancialStDataPreview(ServiceRequest vFinancialSC)
        {
            FinancialSC FinancialData = BLLCompressor.DeSerialize<FinancialSC>(vFinancialSC);
            ListContainer ContainerObj = new ListContainer();
            var FinancialStSC = new List<ReportFinancialSC>();
            var ClientSOA = new DataSet();
            ClientSOA = new ReportFinancialStDAL(this.CurrUserObj).GetClientFinancialStReport(FinancialData);
            if (ClientSOA.Tables["TblLedger"].Rows.Count == 0) DALException.SendMessage("No data found for this criteria.");
            FinancialStSC = FillReportFinancialSC(ClientSOA.Tables["TblLedger"], FinancialData.FinancialYear, CurrUserObj.CISDISABLEMASK);
            ContainerObj.Add(FinancialStSC);
            return BLLCompressor.Serialize(ref ContainerObj);
        }

        /// <summary>
        /// Same query and mapping as the screen preview, but the list is returned in-process in a
        /// plain dictionary instead of a serialized ServiceResponse.
        /// </summary>
        public Dictionary<string, object> GetReportData(FinancialSC vFinancialSC)
        {
            var ClientSOA = new DataSet();
            ClientSOA = new ReportFinancialStDAL(this.CurrUserObj).GetClientFinancialStReport(vFinancialSC);
            if (ClientSOA.Tables["TblLedger"].Rows.Count == 0) DALException.SendMessage("No data found for this criteria.");
            var FinancialStSC = FillReportFinancialSC(ClientSOA.Tables["TblLedger"], vFinancialSC.FinancialYear, CurrUserObj.CISDISABLEMASK);
            // Consumers find the rows under the key "FinancialSt", so renaming the key breaks
            // them.
            return new Dictionary<string, object>()
            {
                { "FinancialSt", FinancialStSC }
            };
        }

        /// <summary>
        /// The parameter named vUsername receives the mask flag from callers here, and it is passed
        /// only to getmobile and getemail. In letter mode (isCallFromLetter) only rows whose
        /// CCLIENTBOID equals ClientBOID are mapped. For example, rows for BOIDs X, X and Y with
        /// ClientBOID Y give a one-item list, and ClientBOID Z gives null.
        /// </summary>
        public static List<ReportFinancialSC> FillReportFinancialSC(DataTable vDataTable, string vFinancialYear, string vUsername, bool isCallFromLetter = false, string ClientBOID = null)
        {
            List<ReportFinancialSC> FinancialStSC = null;
            CalculateCrDr objCalculateCrDr;
            // Both null returns (empty table, or no row for the letter's client) let callers tell
            // "nothing to print" apart from an empty list.
            if (vDataTable.Rows.Count == 0) return null;
            else if (isCallFromLetter && !vDataTable.AsEnumerable().ToList().Any(x => x.Field<string>("CCLIENTBOID") == ClientBOID)) return null;
            else
            {
                objCalculateCrDr = new CalculateCrDr();
                // CopyToDataTable builds a new table holding only the matching rows, so the query
                // below always reads a DataRowCollection in either mode. The Any check above
                // guarantees at least one match, and CopyToDataTable needs that because it throws
                // on an empty sequence.
                DataRowCollection rows = ((!isCallFromLetter) ? vDataTable.Rows : vDataTable.AsEnumerable().ToList().Where(x => x.Field<string>("CCLIENTBOID") == ClientBOID).CopyToDataTable().Rows);
                FinancialStSC =
                                (from DataRow dr in rows
                                 select new ReportFinancialSC()
                                 {
                                     // Columns are read by name, so the DAL result must contain
                                     // every column listed here. A voucher number of "-A" is shown
                                     // as a single space. Only phone and e-mail go through the
                                     // masking helpers; CC and BCC addresses are copied as read.
                                     // CFINANCIALYEAR comes from the argument, not from the row.
                                     INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                                     CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                                     CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                                     CFAMILYCODE = dr.GetString("CFAMILYCODE"),
                                     CFAMILYNAME = dr.GetString("CFAMILYNAME"),
                                     CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                                     CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                                     CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                                     CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                                     CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                                     CCLIENTSTATECOUNTRY = dr.GetString("CCLIENTSTATECOUNTRY"),
                                     CCLIENTSTATECOUNTRYPIN = dr.GetString("CCLIENTSTATECOUNTRYPIN"),
                                     CCLIENTPHONEFAXNO = ReportHoldingBLL.getmobile(dr.GetString("CCLIENTPHONEFAXNO"), vUsername),
                                     CLDCLIENTCODE = dr.GetString("CLDCLIENTCODE"),
                                     CCLIENTSHNAME = dr.GetString("CCLIENTSHNAME"),
                                     CCLIENTTHNAME = dr.GetString("CCLIENTTHNAME"),
                                     CCUSTOMERSTATUS = dr.GetString("CCUSTOMERSTATUS"),
                                     CCUSTOMERSUBSTATUS = dr.GetString("CCUSTOMERSUBSTATUS"),
                                     CDPSTATUSDESCRIPTION = dr.GetString("CDPSTATUSDESCRIPTION"),
                                     CGUARDIANNAME = dr.GetString("CGUARDIANNAME"),
                                     CCUSTOMERCATEGORY = dr.GetString("CCUSTOMERCATEGORY"),
                                     CEMAILADDRESS = ReportHoldingBLL.getemail(dr.GetString("CEMAILADDRESS"), vUsername),
                                     CEMAILADDRESSCC = dr.GetString("CEMAILADDRESSCC"),
                                     CEMAILADDRESSBCC = dr.GetString("CEMAILADDRESSBCC"),
                                     CDLEDGERDATE = dr.GetString("CDLEDGERDATE"),
                                     CLEDGERVOUCHERNUMBER = dr.GetString("CLEDGERVOUCHERNUMBER") == "-A" ? " " : dr.GetString("CLEDGERVOUCHERNUMBER"),
                                     CBANKCODE = dr.GetString("CBANKCODE"),
                                     CBANKCHEQUENO = dr.GetString("CBANKCHEQUENO"),
                                     CLEDGERNARRATION = dr.GetString("CLEDGERNARRATION"),
                                     CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                                     NLEDGERDEBITAMT = dr.GetDouble("NLEDGERDEBITAMT"),
                                     NLEDGERCREDITAMT = dr.GetDouble("NLEDGERCREDITAMT"),
                                     CDEBITCREDIT = dr.GetString("CDEBITCREDIT"),
                                     NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                                     DDATE = dr.GetDateTime("DDATE"),
                                     NBANKRECO = dr.GetInt32("NBANKRECO"),
                                     NBALQTY = dr.GetDouble("NBALQTY"),
                                     cBalance = dr.GetString("cBalance"),
                                     cMode = dr.GetString("Cmode"),
                                     CFINANCIALYEAR = vFinancialYear,
                                     CITPANNUMBER = dr.GetString("citpannumber")
                                 }).ToList();
                // The query is materialized with ToList, so the returned list no longer depends on
                // the DataTable.
                return FinancialStSC;
            }
        }

        /// <summary>
        /// Turns a debit/credit flag and voucher number into a four-letter entry label. Flag "A"
        /// always gives "Opng" whatever the voucher; otherwise the first two characters decide, so
        /// "PY0012" gives "Pymt" and "SB0042" gives "Bill". An empty voucher number with any other
        /// flag gives an empty string.
        /// </summary>
        public static string GetMode(string vCreditDebit, string vVoucherNo)
        {
            string vVoucherType = "";
            // The opening-balance flag is tested first, so an "A" entry is labelled "Opng" even
            // when its voucher prefix is "JV" or "PY".
            if (vCreditDebit == "A") vVoucherType = "Opng";
            else if (vVoucherNo != "")
            {
                string Voucher = vVoucherNo.Substring(0, 2);
                switch (Voucher)
                {
                    case "JV":
                        vVoucherType = "Jrnl";
                        break;
                    case "PY":
                        vVoucherType = "Pymt";
                        break;
                    case "RE":
                        vVoucherType = "Rcpt";
                        break;
                    case "OP":
                        vVoucherType = "Opng";
                        break;
                    // Any prefix not listed above counts as a bill entry, so new voucher series
                    // fall into "Bill" unless a case is added.
                    default:
                        vVoucherType = "Bill";
                        break;
                }
            }
            return vVoucherType;
        }

        /// <summary>
        /// Maps the client lookup table to SelectedClientSC rows, and returns null when the table
        /// has no rows.
        /// </summary>
        static List<SelectedClientSC> FillSelectedClientSC(DataTable vDataTable)
        {
            List<SelectedClientSC> SelectedClientSC = null;
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // Column names here differ in case from the ledger mapper (cClientBoId against
                // CCLIENTBOID), because they follow the client lookup query's own column list.
                // Unlike FillReportFinancialSC, telephone and e-mail values are copied as read
                // with no masking step.
                SelectedClientSC =
                (from DataRow dr in vDataTable.Rows
                 select new SelectedClientSC()
                 {
                     nFirmnumber = dr.GetInt32("nFirmnumber"),
                     cClientBoId = dr.GetString("cClientBoId"),
                     cClientName = dr.GetString("cClientName"),
                     cBranchCode = dr.GetString("cBranchCode"),
                     cFamilyCode = dr.GetString("cFamilyCode"),
                     cGroupCode = dr.GetString("cgroupcode"),
                     cClientPOA = dr.GetString("cClientPOA"),
                     cNoHolding = dr.GetString("cNoHolding"),
                     cClientAddress1 = dr.GetString("cClientAddress1"),
                     cClientAddress2 = dr.GetString("cClientAddress2"),
                     cClientAddress3 = dr.GetString("cClientAddress3"),
                     cClientCity = dr.GetString("cClientCity"),
                     cClientState = dr.GetString("cClientState"),
                     cClientCountry = dr.GetString("cClientCountry"),
                     cClientPincode = dr.GetString("cClientPincode"),
                     cClientTelephoneno = dr.GetString("cClientTelephoneno"),
                     cClientFaxno = dr.GetString("cClientFaxno"),
                     cITPanNumber = dr.GetString("cITPanNumber"),
                     cEmailAddress = dr.GetString("cEmailAddress"),
                     cPClientAddress1 = dr.GetString("cPClientAddress1"),
                     cPClientAddress2 = dr.GetString("cPClientAddress2"),
                     cPClientAddress3 = dr.GetString("cPClientAddress3"),
                     cPClientcity = dr.GetString("cPClientcity"),
                     cPClientstate = dr.GetString("cPClientstate"),
                     cPClientCountry = dr.GetString("cPClientCountry"),
                     cPClientPincode = dr.GetString("cPClientPincode"),
                     cPTelindicator = dr.GetString("cPTelindicator"),
                     cPClientTelephoneno = dr.GetString("cPClientTelephoneno"),
                     cPClientFaxno = dr.GetString("cPClientFaxno"),
                     cPEmailAddress = dr.GetString("cPEmailAddress"),
                     nCustomerCategorycode = dr.GetInt32("nCustomerCategorycode"),
                     nCustomerStatuscode = dr.GetInt32("nCustomerStatuscode"),
                     nBoSubStatus = dr.GetInt32("nBoSubStatus"),
                     cCustomereducationcode = dr.GetString("cCustomereducationcode"),
                     cEasiFacility = dr.GetString("cEasiFacility"),
                     cEasiestFacility = dr.GetString("cEasiestFacility"),
                     cOmittransactionstatement = dr.GetString("cOmittransactionstatement"),
                     cOmitBoHoldingStatement = dr.GetString("cOmitBoHoldingStatement"),
                     cOmitBill = dr.GetString("cOmitBill"),
                     cOmitTranstmtWhileBillPrn = dr.GetString("cOmitTranstmtWhileBillPrn"),
                     cFreezaccount = dr.GetString("cFreezaccount"),
                     cDigitalStatus = dr.GetString("cDigitalStatus"),
                     cdpaccount = dr.GetString("cdpaccount")
                 }).ToList();
                return SelectedClientSC;
            }
        }

        /// <summary>
        /// The incoming mRptLedgerSC is replaced, so callers get the result only from the return
        /// value, never through the argument. An empty table yields an empty list here, not null.
        /// </summary>
        public static List<vwRptLedgerSC> FillvwLedgerSC(DataTable vDataTable, List<vwRptLedgerSC> mRptLedgerSC)
        {
            mRptLedgerSC = new List<vwRptLedgerSC>();
            mRptLedgerSC =
                (from DataRow dr in vDataTable.Rows
                 select new vwRptLedgerSC()
                 {
                     // dDate is read as a string here, while FillReportFinancialSC reads DDATE as
                     // a DateTime, so the two mappers expect different column types from their
                     // queries.
                     nFirmnumber = dr.GetInt32("nFirmnumber"),
                     cClientBoId = dr.GetString("cClientBoId"),
                     cDLedgerDate = dr.GetString("cDLedgerDate"),
                     cLedgerVoucherNumber = dr.GetString("cLedgerVoucherNumber"),
                     cBankCode = dr.GetString("cBankCode"),
                     cBankChequeNo = dr.GetString("cBankChequeNo"),
                     cLedgerNarration = dr.GetString("cLedgerNarration"),
                     nLedgerDebitAmt = dr.GetDouble("nLedgerDebitAmt"),
                     nLedgerCreditAmt = dr.GetDouble("nLedgerCreditAmt"),
                     nBalqty = dr.GetDouble("nBalqty"),
                     dDate = dr.GetString("dDate")
                 }).ToList();
            return mRptLedgerSC;
        }


    }
}
