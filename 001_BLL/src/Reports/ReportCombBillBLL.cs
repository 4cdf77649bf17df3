/*
 * Produces combined bill data for a firm's clients in two shapes from one data-access call. Each
 * entry point first reads a holding date range through ReportGlobBillDAL and stores it on the
 * GlobalBillSC. It then asks ReportCombBillDAL.GetCombBillReport for a DataSet whose named tables
 * (TblClient, TblBillFirst, TblLedger, TblHold, TblReportNote) feed the Fill methods. For PDF
 * output those tables become flat lists packed into a ListContainer. Otherwise each client row
 * gets its own fee, ledger and holding lists, matched by BO id, plus formatted opening, bill and
 * grand totals, returned as a dictionary or a serialized ServiceResponse.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model.Reports;
using DAL.Reports;

namespace BLL.Reports
{
    /// <summary>
    /// Keeps no per-call state of its own; the user given to the constructor goes to every DAL
    /// object it creates, and that user's CISDISABLEMASK is passed to the client mappers.
    /// </summary>
    public sealed class ReportCombBillBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ReportCombBillBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Builds the per-client bill model for direct callers: it resolves the holding range,
        /// loads the bill DataSet, nests fees, ledger and holdings under each client, and returns
        /// them with the note text and a numbered client list.
        /// </summary>
        public Dictionary<string, object> GetReportData(GlobalBillSC vGlobalBillSC)
        {
            DataSet dsdate = new DataSet();
            ReportGlobBillDAL objholddate = new ReportGlobBillDAL(CurrUserObj);
            // The "/" in "dd/MM/yyyy" is the custom date-separator specifier, so the text sent to
            // the DAL uses the current culture's separator.
            dsdate = objholddate.GetGlobMarketdate(vGlobalBillSC.NFIRMNUMBER, vGlobalBillSC.DLDSTARTDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.DLDENDDATE.ToString("dd/MM/yyyy"),vGlobalBillSC.Formnm.ToString());
            // The first row of the first table must exist, or Rows[0] throws. Both dates are set
            // on vGlobalBillSC before it reaches GetCombBillReport, so that call receives them.
            vGlobalBillSC.dFromHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(dsdate.Tables[0].Rows[0], "holdfromdate"));
            vGlobalBillSC.dToHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(dsdate.Tables[0].Rows[0], "holdtodate"));


            DataSet ds1 = new DataSet();
            // Everything below reads from this one DataSet, mostly through its named tables.
            ds1 = new ReportCombBillDAL(CurrUserObj).GetCombBillReport(vGlobalBillSC);
            // The user's CISDISABLEMASK is passed on as the vUsername argument, which reaches the
            // ReportHoldingBLL phone, PAN and email helpers.
            List<ReportCombBillMainXTRAClientSC> ObjReportCombBillMainXTRAClientSC = FillReportCombBillMainXTRAClientSC(ds1, vGlobalBillSC.CFINANCIALYEAR, CurrUserObj.CISDISABLEMASK);
            if (ObjReportCombBillMainXTRAClientSC == null || ObjReportCombBillMainXTRAClientSC.Count == 0) DAL.DALException.SendMessage("No Data Found for this criteria");
            // This check uses the second table by position, not by name.
            if (ds1.Tables[1].Rows.Count == 0) DAL.DALException.SendMessage("No Data Found for this bill criteria");
            List<ReportClientListSC> ReportClientListSC = FillReportCombBillClientSC(ds1.Tables["TblClient"]);
            // Turns the report-note rows into a single string, with the payment due date given in
            // the same dd/MM/yyyy form.
            string BillReportNoteFileName = BLLHelper.GetReportsNotes(ds1.Tables["TblReportNote"], vGlobalBillSC.PaymentDueDate.ToString("dd/MM/yyyy"));


            // Callers read the results by these three keys, so renaming one changes the contract.
            Dictionary<string, object> objDictionary = new Dictionary<string, object>();
            objDictionary.Add("ReportCombBillMainXTRAClientSC", ObjReportCombBillMainXTRAClientSC);
            objDictionary.Add("BillReportNoteFileName", BillReportNoteFileName);
            objDictionary.Add("ClientList", ReportClientListSC);
            return objDictionary;
        }
        /// <summary>
        /// Service entry point: it deserializes a GlobalBillSC from the request, builds either
        /// print collections (PDF) or the indexed per-client model, and serializes the filled
        /// ListContainer as the response.
        /// </summary>
        public Model.ServiceResponse GetCombiedBillReportDataPrint(Model.ServiceRequest vServiceRequest)
        {
            Model.ListContainer oListContainer = null;
                 Model.Reports.GlobalBillSC vGlobalBillSC = BLLCompressor.DeSerialize<Model.Reports.GlobalBillSC>(vServiceRequest);
                // Only ReportOutputType.PDF takes the flat print path; any other output type gets
                // the nested per-client model.
                if (vGlobalBillSC.REPORTOUTPUTTYPE == ReportOutputType.PDF)
                {
                    oListContainer = new Model.ListContainer();
                    List<ReportCombBillMainClientSC> ObjReportCombBillMainClientSC = null;
                    List<ReportCombBillFirstSC> ObjReportCombBillFirstSC = null;
                    List<ReportCombBillLedgerSC> ObjReportCombBillLedgerSC = null;
                    List<ReportCombBillHoldTranSC> ObjReportCombBillHoldTranSC = null;
                    // These two start as empty lists, but each is replaced or appended to by its
                    // Fill call below.
                    List<vwRptGlobBillClientListSC> vReportClient = new List<vwRptGlobBillClientListSC>();
                    List<vwRptReportNoteSC> Objvwuptgreportnote = new List<vwRptReportNoteSC>();

               DataSet dsdate = new DataSet();
               ReportGlobBillDAL objholddate = new ReportGlobBillDAL(CurrUserObj);
               // The same holding-range lookup runs in each branch, so the dates are set before
               // the bill query on either path.
               dsdate = objholddate.GetGlobMarketdate(vGlobalBillSC.NFIRMNUMBER, vGlobalBillSC.DLDSTARTDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.DLDENDDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.Formnm.ToString());
               vGlobalBillSC.dFromHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(dsdate.Tables[0].Rows[0], "holdfromdate"));
               vGlobalBillSC.dToHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(dsdate.Tables[0].Rows[0], "holdtodate"));


                    DataSet ds1 = new DataSet();
                    ReportCombBillDAL objbill = new ReportCombBillDAL(CurrUserObj);
                    ds1 = objbill.GetCombBillReport(vGlobalBillSC);
                    // On this path the client table maps to a flat list with no nested bill lines;
                    // fees, ledger and holdings stay as separate whole-table lists.
                    ObjReportCombBillMainClientSC = FillReportCombBillMainClientSC(ds1.Tables["TblClient"], vGlobalBillSC.CFINANCIALYEAR, CurrUserObj.CISDISABLEMASK);
                    ObjReportCombBillLedgerSC = FillReportPrintCombBillLedgerSC(ds1.Tables["TblLedger"]);
                    // These three print mappers return null when their table has no rows, so each
                    // list may be null here.
                    ObjReportCombBillFirstSC = FillReportPrintCombBillFirstSC(ds1.Tables["TblBillFirst"]);
                    ObjReportCombBillHoldTranSC = FillReportPrintCombBillHoldTranSC(ds1.Tables["TblHold"]);
                    vReportClient = FillCombBillClientListForPrintSC(ds1.Tables["TblClient"], vReportClient);
                    // The mapper returns a new list, so AddRange copies its notes into
                    // Objvwuptgreportnote rather than aliasing it.
                    Objvwuptgreportnote.AddRange(FillvwGlobRptBillReportNote(ds1.Tables["TblReportNote"], vGlobalBillSC.PaymentDueDate.ToString("dd/MM/yyyy"), Objvwuptgreportnote));

                    // The container is filled before the checks below, so a null return after a
                    // failed check throws away this work.
                    oListContainer.AddCollection(ObjReportCombBillMainClientSC, ObjReportCombBillFirstSC, ObjReportCombBillLedgerSC, ObjReportCombBillHoldTranSC, Objvwuptgreportnote, vReportClient, vGlobalBillSC);

                    // The checks run in order: a null client list, then an empty one, then a null
                    // fee list. The first failing check sends its message and returns null instead
                    // of a response.
                    if (ObjReportCombBillMainClientSC == null)
                    {
                        DAL.DALException.SendMessage("No data found for this criteria.");
                        return null;
                    }
                    else if (ObjReportCombBillMainClientSC.Count == 0)
                    {
                        DAL.DALException.SendMessage("No data found for this criteria.");
                        return null;
                    }
                    else if (ObjReportCombBillFirstSC == null)
                    {
                        DAL.DALException.SendMessage("No Bill data found for this criteria.");
                        return null;
                    }
                }
                else
                {
                    oListContainer = new Model.ListContainer();
                    // Indexing is switched on only for the per-client model, which carries an
                    // INDEX on every client row.
                    oListContainer.AllowIndexing = true;


                DataSet dsdate = new DataSet();
                ReportGlobBillDAL objholddate = new ReportGlobBillDAL(CurrUserObj);
                dsdate = objholddate.GetGlobMarketdate(vGlobalBillSC.NFIRMNUMBER, vGlobalBillSC.DLDSTARTDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.DLDENDDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.Formnm.ToString());
                vGlobalBillSC.dFromHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(dsdate.Tables[0].Rows[0], "holdfromdate"));
                vGlobalBillSC.dToHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(dsdate.Tables[0].Rows[0], "holdtodate"));


                    DataSet ds1 = new DataSet();
                    ds1 = new ReportCombBillDAL(CurrUserObj).GetCombBillReport(vGlobalBillSC);
                    // Same per-client build as in GetReportData, driven by the same mask value.
                    List<ReportCombBillMainXTRAClientSC> ObjReportCombBillMainXTRAClientSC = FillReportCombBillMainXTRAClientSC(ds1, vGlobalBillSC.CFINANCIALYEAR, CurrUserObj.CISDISABLEMASK);
                    if (ObjReportCombBillMainXTRAClientSC == null || ObjReportCombBillMainXTRAClientSC.Count == 0) DAL.DALException.SendMessage("No Data Found for this criteria");
                    if (ds1.Tables[1].Rows.Count == 0) DAL.DALException.SendMessage("No Data Found for this bill criteria");
                    List<ReportClientListSC> ReportClientListSC = FillReportCombBillClientSC(ds1.Tables["TblClient"]);
                    string BillReportNoteFileName = BLLHelper.GetReportsNotes(ds1.Tables["TblReportNote"], vGlobalBillSC.PaymentDueDate.ToString("dd/MM/yyyy"));


                    // The keys here are "GlobalBill" and "DATA", not those used by GetReportData.
                    // "DATA" carries the request object with the holding dates filled in.
                    oListContainer.Add("GlobalBill", ObjReportCombBillMainXTRAClientSC);
                    oListContainer.Add("BillReportNoteFileName", BillReportNoteFileName);
                    oListContainer.Add("ClientList", ReportClientListSC);
                    oListContainer.Add("DATA",vGlobalBillSC);
                }
                // Both branches reach this call, which serializes whichever container was built.
                ServiceResponse vServiceResponse = BLLCompressor.Serialize<Model.ListContainer>(ref oListContainer);
                return vServiceResponse;

        }

        /// <summary>
        /// Maps every TblClient row to the print client-list view. The incoming list argument is
        /// replaced, so its contents never reach the result.
        /// </summary>
        public static List<vwRptGlobBillClientListSC> FillCombBillClientListForPrintSC(DataTable vDataTable, List<vwRptGlobBillClientListSC> mRptGlobBillClientListSC)
        {
            mRptGlobBillClientListSC = new List<vwRptGlobBillClientListSC>();
            // City and state are taken from the combined CCLIENTCITYPIN and cclientstatecountry
            // columns, while country, pin code, fax and family code are filled with a single
            // space.
            mRptGlobBillClientListSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new vwRptGlobBillClientListSC()
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                cClientAddress2 = BLLConverter.GetString(dr, "cClientAddress2"),
                cClientAddress3 = BLLConverter.GetString(dr, "cClientAddress3"),
                cClientCity = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                cClientState = BLLConverter.GetString(dr, "cclientstatecountry"),
                cClientCountry = " ",
                cClientPinCode = " ",
                cClientTelePhoneno = BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"),
                cClientFaxno = " ",
                cFamilyCode = " ",
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cBranchName = BLLConverter.GetString(dr, "cBranchName"),
                cFamilyName = BLLConverter.GetString(dr, "cFamilyName")
               

            }).ToList();
            return mRptGlobBillClientListSC;
        }
        /// <summary>
        /// Returns null for a null or empty table; otherwise it makes one print header per client
        /// row.
        /// </summary>
        private List<ReportCombBillMainClientSC> FillReportCombBillMainClientSC(DataTable vDataTable, string vFinancialyear, string vUsername)
        {
            if (vDataTable == null) return null;
            else if (vDataTable.Rows.Count == 0) return null;
            else
            {
                // The phone, PAN and email values pass through ReportHoldingBLL with vUsername.
                // COPAMT takes its suffix from the sign of NOPENING: -250 gives "250 Cr", 75 gives
                // "75 Dr", and 0 gives "--".
                List<ReportCombBillMainClientSC> ObjReportCombBillMainClientSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportCombBillMainClientSC()
                {
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                    CCLIENTSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRY"),
                    CCLIENTPHONEFAXNO = ReportHoldingBLL.getmobile(BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"), vUsername),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                    CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                    CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                    CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                    CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"), vUsername),
                    CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                    CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                    CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                    CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                    CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                    NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                    CBRANCHCODE=BLLConverter.GetString(dr,"CBRANCHCODE"),
                    CCLIENTCITYSTATPIN = BLLConverter.GetString(dr, "CCLIENTCITYSTATPIN"),
                    CEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"), vUsername),
                    CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                    CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                    NOPENING = BLLConverter.GetDouble(dr, "NOPENING"),
                    COPAMT = BLLConverter.GetDouble(dr, "NOPENING") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dr, "NOPENING"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dr, "NOPENING")) == 0 ? "--" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dr, "NOPENING"))) + " Dr",
                    CFINANCIALYEAR = vFinancialyear
                }).ToList();
                return ObjReportCombBillMainClientSC;
            }
        }
        /// <summary>
        /// Print-path ledger mapper over the whole TblLedger table, with no per-client filter; zero
        /// rows yield null.
        /// </summary>
        public static List<ReportCombBillLedgerSC> FillReportPrintCombBillLedgerSC(DataTable vDataTable)
        {
            List<ReportCombBillLedgerSC> ObjReportCombBillLedgerSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                // DataRow lookup by column name ignores case unless the table has columns that
                // differ only by case, so "cAccountcode" finds the CACCOUNTCODE column.
                ObjReportCombBillLedgerSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportCombBillLedgerSC()
                {
                    CACCOUNTCODE = BLLConverter.GetString(dr, "cAccountcode"),
                    CLEDGERDEBITCREDIT = BLLConverter.GetString(dr, "CLEDGERDEBITCREDIT"),
                    CLEDGERNARRATION = BLLConverter.GetString(dr, "CLEDGERNARRATION"),
                    DLEDGERDATE = BLLConverter.GetDateTime(dr, "DLEDGERDATE"),
                    NLEDGERCREDITAMT = BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"),
                    NLEDGERDEBITAMT = BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"),
                }).ToList();
                return ObjReportCombBillLedgerSC;
            }
        }
        /// <summary>
        /// Print-path fee mapper over the whole TblBillFirst table, keeping rows in table order
        /// with no NORDER sort; zero rows yield null.
        /// </summary>
        public static List<ReportCombBillFirstSC> FillReportPrintCombBillFirstSC(DataTable vDataTable)
        {
            OldName = string.Empty;

            List<ReportCombBillFirstSC> ObjReportCombBillFirstSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                ObjReportCombBillFirstSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportCombBillFirstSC()
                {
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                    CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                    NBILLAMT = BLLConverter.GetDouble(dr, "NBILLAMT"),
                    NORDER = BLLConverter.GetInt16(dr, "NORDER"),
                    CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE")

                }).ToList();
                return ObjReportCombBillFirstSC;
            }
        }

        /// <summary>
        /// Print-path holding-transaction mapper over the whole TblHold table; zero rows yield
        /// null.
        /// </summary>
        public static List<ReportCombBillHoldTranSC> FillReportPrintCombBillHoldTranSC(DataTable vDataTable)
        {
            OldName = string.Empty;
            List<ReportCombBillHoldTranSC> ObjReportCombBillHoldTranSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                // A CISIN equal to the fixed twelve-X value is shown as "Other Charges "; all
                // other ISINs pass through unchanged.
                ObjReportCombBillHoldTranSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportCombBillHoldTranSC()
                {
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CISIN = BLLConverter.GetString(dr, "CISIN") == "XXXXXXXXXXXX" ? "Other Charges " : BLLConverter.GetString(dr, "CISIN"),
                    CPARTICULARS = BLLConverter.GetString(dr, "CPARTICULARS"),
                    DTRANDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
                    NCHARGES = BLLConverter.GetDouble(dr, "NCHARGES"),
                    NCLRATE = BLLConverter.GetDouble(dr, "NCLRATE"),
                    NDEMAT = BLLConverter.GetDouble(dr, "NDEMAT"),
                    NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                    NFLAG = BLLConverter.GetInt16(dr, "NFLAG"),
                    NFREE = BLLConverter.GetDouble(dr, "NFREE"),
                    NPLEDGE = BLLConverter.GetDouble(dr, "NPLEDGE"),
                    NREMAT = BLLConverter.GetDouble(dr, "NREMAT"),
                    NTRANSNO = BLLConverter.GetInt16(dr, "NTRANSNO")

                }).ToList();
                return ObjReportCombBillHoldTranSC;
            }
        }
        /// <summary>
        /// Maps report-note rows for printing and fills two placeholder notes; the list passed in
        /// is replaced by a new one.
        /// </summary>
        public static List<vwRptReportNoteSC> FillvwGlobRptBillReportNote(DataTable vDataTable,string payduedate, List<vwRptReportNoteSC> mGlobRptReportNote)

        {
            mGlobRptReportNote = new List<vwRptReportNoteSC>();
            // A cNotes2 of "*" becomes the fixed cheque instruction, and a cNotes3 of "*" becomes
            // a payment reminder that embeds payduedate. For example, a due date of 15/04 makes it
            // read "...payments before 15/04 ,please ignore...".
            mGlobRptReportNote = vDataTable.Rows.Cast<DataRow>().Select(dr => new vwRptReportNoteSC()
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                nCode = BLLConverter.GetInt32(dr, "nCode"),
                cNotes1 = BLLConverter.GetString(dr, "cNotes1"),
                cNotes2 = BLLConverter.GetString(dr, "cNotes2")=="*" ? "Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order " : BLLConverter.GetString(dr, "cNotes2"),
                cNotes3 = BLLConverter.GetString(dr, "cNotes3")=="*" ? "Please make the above payments before " + payduedate + " ,please ignore the bill if you have already paid  " : BLLConverter.GetString(dr, "cNotes3"),
                cNotes4 = BLLConverter.GetString(dr, "cNotes4"),
                cNotes5 = BLLConverter.GetString(dr, "cNotes5"),
                cNotes6 = BLLConverter.GetString(dr, "cNotes6"),
                

            }).ToList();
            return mGlobRptReportNote;
        }
        /// <summary>
        /// Builds the nested per-client model: one entry per TblClient row with its own sorted fee
        /// lines, ledger lines and holdings, then adds the totals in a second pass.
        /// </summary>
        private List<ReportCombBillMainXTRAClientSC> FillReportCombBillMainXTRAClientSC(DataSet vDataSet, string vFinancialyear, string vUsername)
        {

            // The PLINQ query is marked AsOrdered, so the client order in the result matches
            // TblClient. The raw PAN and email are kept in the ...ORIGINAL
            // fields next to the values passed through ReportHoldingBLL. A zero opening balance
            // leaves COPAMT null rather than "--". Each client's child lists are filtered from the
            // full tables by that row's CCLIENTBOID and may be null.
            List<ReportCombBillMainXTRAClientSC> ObjReportCombBillMainXTRAClientSC = vDataSet.Tables["TblClient"].Rows.AsParallel().AsOrdered().Cast<DataRow>().Select(dr => new ReportCombBillMainXTRAClientSC()
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                CCLIENTPHONEFAXNO = ReportHoldingBLL.getmobile(BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"), vUsername),
                CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                CCLIENTCITYSTATPIN = BLLConverter.GetString(dr, "CCLIENTCITYSTATPIN"),
                CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"), vUsername),
                CITPANNUMBERORIGINAL = BLLConverter.GetString(dr, "CITPANNUMBER"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                CFINANCIALYEAR = vFinancialyear,
                NOPENING = BLLConverter.GetDouble(dr, "NOPENING"),
                COPAMT = BLLConverter.GetDouble(dr, "NOPENING") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dr, "NOPENING"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dr, "NOPENING")) == 0 ? null : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dr, "NOPENING"))) + " Dr",
                CEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"), vUsername),
                CEMAILADDRESSORIGINAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                ReportCombBillFirstSC = OrderBillFirst(FillReportCombBillFirstSC(vDataSet.Tables["TblBillFirst"], BLLConverter.GetString(dr, "CCLIENTBOID"))),
                ReportCombBillLedgerSC = FillReportCombBillLedgerSC(vDataSet.Tables["TblLedger"], BLLConverter.GetString(dr, "CCLIENTBOID")),
                ReportCombBillHoldTranSC = FillReportCombBillHoldTranSC(vDataSet.Tables["TblHold"], BLLConverter.GetString(dr, "CCLIENTBOID")),
              

            }).ToList();

            // Runs after the list is built, one client at a time, and sets CTOTAMT and CGRTOTAMT
            // from the child lists.
            ObjReportCombBillMainXTRAClientSC.ForEach(delegate(ReportCombBillMainXTRAClientSC p)
            {
                double OpeningBalance = p.NOPENING;
                double resultring = 0;
                if (p.ReportCombBillFirstSC != null)
                {
                    // The bill total is the sum of NBILLAMT over the client's fee lines. It is
                    // formatted only when fee lines exist, so clients with no fee rows keep
                    // CTOTAMT unset.
                    resultring = p.ReportCombBillFirstSC.Sum(x => x.NBILLAMT);
                    OpeningBalance = OpeningBalance + resultring;
                    p.CTOTAMT = resultring < 0 ? string.Format("{0:0.00}", Convert.ToString(Math.Abs(resultring))) + " Cr" : Math.Abs(resultring) == 0 ? null : string.Format("{0:0.00}", Convert.ToString(Math.Abs(resultring))) + " Dr";
                }
                if (p.ReportCombBillLedgerSC != null)
                {
                    // Each ledger line adds its debit minus its credit to the running balance.
                    OpeningBalance = OpeningBalance + p.ReportCombBillLedgerSC.Sum(x => x.NLEDGERDEBITAMT - x.NLEDGERCREDITAMT);
                }
                // The grand total is opening plus bill total plus net ledger. For example, opening
                // 100, fees 40 and a ledger credit of 30 give 110, shown as "110 Dr"; a result of
                // -20 shows "20 Cr", and exactly 0 leaves CGRTOTAMT null.
                p.CGRTOTAMT = OpeningBalance < 0 ? string.Format("{0:0.00}", Math.Abs(OpeningBalance)) + " Cr" :Math.Abs(OpeningBalance) == 0 ? null : string.Format("{0:0.00}", Math.Abs(OpeningBalance)) + " Dr";
            });
            return ObjReportCombBillMainXTRAClientSC;
        }

        /// <summary>
        /// Passes null through unchanged. OrderBy is stable, so fee lines with the same NORDER keep
        /// the order they arrived in.
        /// </summary>
        private static List<ReportCombBillFirstSC> OrderBillFirst(List<ReportCombBillFirstSC> vList)
        {
            if (vList == null) return null;
            return vList.OrderBy(x => x.NORDER).ToList();
        }

        /// <summary>
        /// Returns null for a null or empty table. Otherwise it numbers clients from 1 in table
        /// order and joins the address parts with BLLHelper.FormatAddress.
        /// </summary>
        private List<ReportClientListSC> FillReportCombBillClientSC(DataTable vDataTable)
        {
            if (vDataTable == null) return null;
            else if (vDataTable.Rows.Count == 0) return null;
            else
            {
                // The counter is captured by the sequential Select and bumped once per row, so
                // three rows get SrNo 1, 2 and 3.
                int i = 1;
                List<ReportClientListSC> ReportClientListSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportClientListSC()
                {
                    SrNo = i++,
                    BOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    BRANCHCODE =BLLConverter.GetString(dr,"CBRANCHCODE"),
                    ADDRESS = BLLHelper.FormatAddress(
                                              BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                              BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                              BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                              BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                                              BLLConverter.GetString(dr, "cclientstatecountry")),
                    cclientgstno = BLLConverter.GetString(dr, "cclientgstno"),
                    cclientservicestate = BLLConverter.GetString(dr, "cclientservicestate")
                }).ToList();
                return ReportClientListSC;
            }
        }
        /// <summary>
        /// Returns the fee lines for one BO id, or null when the table has no row for that client.
        /// </summary>
        public static List<ReportCombBillFirstSC> FillReportCombBillFirstSC(DataTable vDataTable, string vCCLIENTBOID)
        {
            // This check also guarantees at least one matching row for CopyToDataTable below,
            // which throws on an empty sequence. An empty table fails it too, so it returns null
            // here.
            if (!vDataTable.AsEnumerable().ToList().Any(p => p.Field<string>("CCLIENTBOID") == vCCLIENTBOID)) return null;// Non-Billable Client
            OldName = string.Empty;
            List<ReportCombBillFirstSC> ObjReportCombBillFirstSC = null;
            if (vDataTable.Rows.Count == 0)
            {
                ObjReportCombBillFirstSC = new List<ReportCombBillFirstSC>();
                return ObjReportCombBillFirstSC;
            }
            else
            {
                // The matching rows are copied into a new table before mapping. The parallel
                // filter does not keep table order, and OrderBillFirst later sorts by NORDER.
                ObjReportCombBillFirstSC = vDataTable.AsEnumerable().ToList().AsParallel().Where(x => x.Field<string>("CCLIENTBOID") == vCCLIENTBOID).CopyToDataTable().Rows.Cast<DataRow>().Select(dr => new ReportCombBillFirstSC()
                {
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                    CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                    NBILLAMT = BLLConverter.GetDouble(dr, "NBILLAMT"),
                    NORDER = BLLConverter.GetInt16(dr, "NORDER"),
                    CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE")
                }).ToList();
                return ObjReportCombBillFirstSC;
            }
        }
        /// <summary>
        /// Ledger rows belong to a client when their CACCOUNTCODE equals the client's BO id. No
        /// match returns null, which the grand-total pass treats as no ledger movement.
        /// </summary>
        public static List<ReportCombBillLedgerSC> FillReportCombBillLedgerSC(DataTable vDataTable, string vCCLIENTBOID)
        {
            if (!vDataTable.AsEnumerable().ToList().Any(p => p.Field<string>("CACCOUNTCODE") == vCCLIENTBOID)) return null;// Ledger
            OldName = string.Empty;
            List<ReportCombBillLedgerSC> ObjReportCombBillLedgerSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                // The Any check above ensures at least one row matches, so CopyToDataTable has
                // rows to copy. Ledger lines are not sorted afterwards.
                ObjReportCombBillLedgerSC = vDataTable.AsEnumerable().ToList().AsParallel().AsOrdered().Where(x => x.Field<string>("CACCOUNTCODE") == vCCLIENTBOID).CopyToDataTable().Rows.Cast<DataRow>().Select(dr => new ReportCombBillLedgerSC()
                {
                    CACCOUNTCODE = BLLConverter.GetString(dr, "cAccountcode"),
                    CLEDGERDEBITCREDIT = BLLConverter.GetString(dr, "CLEDGERDEBITCREDIT"),
                    CLEDGERNARRATION = BLLConverter.GetString(dr, "CLEDGERNARRATION"),
                    DLEDGERDATE = BLLConverter.GetDateTime(dr, "DLEDGERDATE"),
                    NLEDGERCREDITAMT = BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"),
                    NLEDGERDEBITAMT = BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"),
                }).ToList();
                return ObjReportCombBillLedgerSC;
            }
        }

        /// <summary>
        /// Returns one client's holding transactions, matched on CCLIENTBOID, or null when the
        /// client has none.
        /// </summary>
        public static List<ReportCombBillHoldTranSC> FillReportCombBillHoldTranSC(DataTable vDataTable, string vCCLIENTBOID)
        {
            if (!vDataTable.AsEnumerable().ToList().Any(p => p.Field<string>("CCLIENTBOID") == vCCLIENTBOID)) return null;// Non-Holding Client
            OldName = string.Empty;
            List<ReportCombBillHoldTranSC> ObjReportCombBillHoldTranSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                // Same filter-then-copy pattern as the fee and ledger mappers, with the same
                // twelve-X CISIN substitution as the print path.
                ObjReportCombBillHoldTranSC = vDataTable.AsEnumerable().ToList().AsParallel().Where(x => x.Field<string>("CCLIENTBOID") == vCCLIENTBOID).CopyToDataTable().Rows.Cast<DataRow>().Select(dr => new ReportCombBillHoldTranSC()
                {
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CISIN = BLLConverter.GetString(dr, "CISIN") == "XXXXXXXXXXXX" ? "Other Charges " : BLLConverter.GetString(dr, "CISIN"),
                    CPARTICULARS = BLLConverter.GetString(dr, "CPARTICULARS"),
                    DTRANDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
                    NCHARGES = BLLConverter.GetDouble(dr, "NCHARGES"),
                    NCLRATE = BLLConverter.GetDouble(dr, "NCLRATE"),
                    NDEMAT = BLLConverter.GetDouble(dr, "NDEMAT"),
                    NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                    NFLAG = BLLConverter.GetInt16(dr, "NFLAG"),
                    NFREE = BLLConverter.GetDouble(dr, "NFREE"),
                    NPLEDGE = BLLConverter.GetDouble(dr, "NPLEDGE"),
                    NREMAT = BLLConverter.GetDouble(dr, "NREMAT"),
                    NTRANSNO = BLLConverter.GetInt16(dr, "NTRANSNO")

                }).ToList();
                return ObjReportCombBillHoldTranSC;
            }
        }
        private static double result = 0.0;
        private static double resultdr = 0.0;
        private static double resultcr = 0.0;
        private static string OldName = string.Empty;

    }
}
