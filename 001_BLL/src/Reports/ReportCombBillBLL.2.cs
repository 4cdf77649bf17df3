/*
 * Builds the data for a combined bill report for one firm and date range. Each entry point first
 * asks ReportGlobBillDAL for the market dates and copies the holding from and to dates into the
 * criteria object. It then passes that object to ReportCombBillDAL.GetCombBillReport, whose
 * DataSet holds client, bill charge, ledger, holding transaction and note tables. The Fill methods
 * turn those tables into report lists. The print path keeps flat lists, while the other path nests
 * each client's charges, ledger and holding rows under the client and adds totals. Results go back
 * as a dictionary or as a serialized ListContainer.
 */
using System;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Collections.Generic;
using BelmeRa.Model.Reports;
using System.Linq;
using System.Drawing.Printing;

using MODEL = BelmeRa.Model.Reports;
using FORM = Microsoft.Win32;
using DAL;
using DAL.Reports;
using System.Data.SqlClient;
using Ionic.Zip;

namespace BLL.Reports
{
    /// <summary>
    /// Holds only the current user; every DAL object is built with it, and its CISDISABLEMASK value
    /// is passed to the client fill methods as their vUsername argument.
    /// </summary>
    public sealed class ReportCombBillBLL
    {
         #region Initialization

        /// <summary>
        /// Private properties
        /// </summary>

        private UserSC CurrUserObj { get; set; }

        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj">User Instance</param>
        public ReportCombBillBLL(UserSC vCurrUserObj)
        {
            // The stored user is used for the whole life of the instance, so one instance serves
            // one user.
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns a dictionary with three keys: the nested client list under
        /// "ReportCombBillMainXTRAClientSC", the resolved note text under "BillReportNoteFileName",
        /// and the numbered client list under "ClientList". It does the same work as the non-print
        /// branch of GetCombiedBillReportDataPrint, but without serialization.
        /// </summary>
        public Dictionary<string, object> GetReportData(GlobalBillSC vGlobalBillSC)
        {
            DataSet lDataset = new DataSet();
            // Dates are passed to the DAL as "dd/MM/yyyy" strings, so 5 March 2024 goes as
            // "05/03/2024". The first DataSet is read only for its holding dates.
            lDataset = (new ReportGlobBillDAL(CurrUserObj)).GetGlobMarketdate(vGlobalBillSC.NFIRMNUMBER, vGlobalBillSC.DLDSTARTDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.DLDENDDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.Formnm.ToString());
            // Reads row 0 of table 0, so the market-date query must return at least one row. These
            // two assignments must run before GetCombBillReport, because that call receives the
            // same criteria object with the holding dates now set.
            vGlobalBillSC.dFromHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(lDataset.Tables[0].Rows[0], "holdfromdate"));
            vGlobalBillSC.dToHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(lDataset.Tables[0].Rows[0], "holdtodate"));
            lDataset = new DataSet();

            // The DataSet read here is expected to contain tables named TblClient, TblBillFirst,
            // TBLCDSLLEDGER, TblHold and TBLCDSLREPORTNote; table index 1 is also checked below.
            lDataset = (new ReportCombBillDAL(CurrUserObj)).GetCombBillReport(vGlobalBillSC);
            // Builds one entry per client row, each carrying its own charge, ledger and holding
            // lists plus the computed totals.
            List<ReportCombBillMainXTRAClientSC> mGlobalbillMainClient = FillReportCombBillMainXTRAClientSC(lDataset, vGlobalBillSC.CFINANCIALYEAR, CurrUserObj.CISDISABLEMASK);
            // An empty or null client list sends a message through DALException.SendMessage;
            // nothing in this method returns early after it.
            if (mGlobalbillMainClient == null || mGlobalbillMainClient.Count == 0)
                DALException.SendMessage("No Data Found for this criteria");

            // This check uses table position 1 rather than a table name, so it depends on the
            // order of the tables the DAL returns.
            if (lDataset.Tables[1].Rows.Count == 0)
                DALException.SendMessage("No Data Found for this bill criteria");

            List<ReportClientListSC> ReportClientListSC = FillReportCombBillClientSC(lDataset.Tables["TblClient"]);
            // The payment due date is formatted as "dd/MM/yyyy" before it goes into the note text.
            string ReportNote = BLLHelper.GetReportsNotes(lDataset.Tables["TBLCDSLREPORTNote"], vGlobalBillSC.PaymentDueDate.ToString("dd/MM/yyyy"));

            // The key strings are what callers use to find each item, so renaming one changes the
            // contract.
            Dictionary<string, object> lReturnList = new Dictionary<string, object>();
            lReturnList.Add("ReportCombBillMainXTRAClientSC", mGlobalbillMainClient);
            lReturnList.Add("BillReportNoteFileName", ReportNote);
            lReturnList.Add("ClientList", ReportClientListSC);
            return lReturnList;
        }

        /// <summary>
        /// Deserializes the criteria from the request and then takes one of two shapes. With Print
        /// output it adds seven objects to the container by position. With any other output it adds
        /// four objects to an indexed container by key. Either way the container is serialized into
        /// the response. In the print branch, failed validation returns null instead of a response.
        /// </summary>
        public ServiceResponse GetCombiedBillReportDataPrint(ServiceRequest vServiceRequest)
        {
            ListContainer lContainer = null;
            // Every branch below reads REPORTOUTPUTTYPE, the firm, dates, form name, financial
            // year and due date from this deserialized object.
            GlobalBillSC vGlobalBillSC = BLLCompressor.DeSerialize<GlobalBillSC>(vServiceRequest);

            // Only ReportOutputType.Print takes this branch; every other output type goes to the
            // else branch.
            if (vGlobalBillSC.REPORTOUTPUTTYPE == ReportOutputType.Print)
            {
                lContainer = new ListContainer();



                // These flat lists keep all clients' rows together instead of nesting them per
                // client as the non-print branch does.
                List<ReportCombBillMainClientSC> lstComnBillMain = null;
                List<ReportCombBillFirstSC> lstComnBillFirst = null;
                List<ReportCombBillLedgerSC> lstComnBillLedger = null;
                List<ReportCombBillHoldTranSC> lstComnBillhold = null;
                List<vwRptGlobBillClientListSC> RptGlobBillClientList = new List<vwRptGlobBillClientListSC>();
                List<vwRptReportNoteSC> RptReportNote = new List<vwRptReportNoteSC>();


                DataSet lDataset = new DataSet();
                // The holding dates must be set on the criteria before GetCombBillReport is
                // called, as in GetReportData.
                lDataset = (new ReportGlobBillDAL(CurrUserObj)).GetGlobMarketdate(vGlobalBillSC.NFIRMNUMBER, vGlobalBillSC.DLDSTARTDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.DLDENDDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.Formnm.ToString());
                vGlobalBillSC.dFromHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(lDataset.Tables[0].Rows[0], "holdfromdate"));
                vGlobalBillSC.dToHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(lDataset.Tables[0].Rows[0], "holdtodate"));
                lDataset = new DataSet();
                // The same DataSet feeds every fill call below, each of which reads a different
                // named table.
                ReportCombBillDAL lDAl = new ReportCombBillDAL(CurrUserObj);
                lDataset = lDAl.GetCombBillReport(vGlobalBillSC);



                // Returns null when TblClient is missing or empty; the validation below checks for
                // this.
                lstComnBillMain = FillReportCombBillMainClientSC(lDataset.Tables["TblClient"], vGlobalBillSC.CFINANCIALYEAR, CurrUserObj.CISDISABLEMASK);
                lstComnBillLedger = FillReportPrintCombBillLedgerSC(lDataset.Tables["TBLCDSLLEDGER"]);
                lstComnBillFirst = FillReportPrintCombBillFirstSC(lDataset.Tables["TblBillFirst"]);
                lstComnBillhold = FillReportPrintCombBillHoldTranSC(lDataset.Tables["TblHold"]);
                // Reads TblClient a second time to build the print client list; the empty list
                // passed in is replaced by the returned one.
                RptGlobBillClientList = FillCombBillClientListForPrintSC(lDataset.Tables["TblClient"], RptGlobBillClientList);
                // The method returns a new list, and AddRange appends it to RptReportNote, which
                // is still empty at this point.
                RptReportNote.AddRange(FillvwGlobRptBillReportNote(lDataset.Tables["TBLCDSLREPORTNote"], vGlobalBillSC.PaymentDueDate.ToString("dd/MM/yyyy"), RptReportNote));

                // The array order is the order the objects go into the container: main clients,
                // bill charges, ledger, holdings, notes, client list, and then the criteria.
                lContainer.AddCollection(new object[] { lstComnBillMain, lstComnBillFirst, lstComnBillLedger, lstComnBillhold, RptReportNote, RptGlobBillClientList, vGlobalBillSC });


                #region Validation

                // Validation runs after the container is filled, but a failure returns null, so
                // the filled container is never serialized or returned.
                if (lstComnBillMain == null)
                {
                    DAL.DALException.SendMessage("No data found for this criteria.");
                    return null;

                }
                if (lstComnBillMain.Count == 0)
                {
                    DAL.DALException.SendMessage("No data found for this criteria.");
                    return null;

                }
                // A null charge list means TblBillFirst had no rows; null ledger or holding lists
                // are not checked and pass through.
                if (lstComnBillFirst == null)
                {
                    DAL.DALException.SendMessage("No Bill data found for this criteria.");
                    return null;
                }
                #endregion

            }
            else
            {
                // AllowIndexing is set so that the items added below can be found by key instead
                // of by position.
                lContainer = new ListContainer() { AllowIndexing = true };

                DataSet lDataset = new DataSet();
                // This branch repeats the two-step fetch of GetReportData: the holding dates
                // first, then the combined bill DataSet.
                lDataset = (new ReportGlobBillDAL(CurrUserObj)).GetGlobMarketdate(vGlobalBillSC.NFIRMNUMBER, vGlobalBillSC.DLDSTARTDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.DLDENDDATE.ToString("dd/MM/yyyy"), vGlobalBillSC.Formnm.ToString());
                vGlobalBillSC.dFromHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(lDataset.Tables[0].Rows[0], "holdfromdate"));
                vGlobalBillSC.dToHoldingdate = Convert.ToDateTime(BLLConverter.GetDateTime(lDataset.Tables[0].Rows[0], "holdtodate"));
                lDataset = new DataSet();
                lDataset = (new ReportCombBillDAL(CurrUserObj)).GetCombBillReport(vGlobalBillSC);
                // The result is the nested per-client list with totals, the same list
                // GetReportData returns.
                List<ReportCombBillMainXTRAClientSC> lsrptCombbill = FillReportCombBillMainXTRAClientSC(lDataset, vGlobalBillSC.CFINANCIALYEAR, CurrUserObj.CISDISABLEMASK);
                if (lsrptCombbill == null || lsrptCombbill.Count == 0)
                    DALException.SendMessage("No Data Found for this criteria");

                // As in GetReportData, the sent messages do not stop the method, and the container
                // is still filled and serialized.
                if (lDataset.Tables[1].Rows.Count == 0)
                    DALException.SendMessage("No Data Found for this bill criteria");

                List<ReportClientListSC> ReportClientListSC = FillReportCombBillClientSC(lDataset.Tables["TblClient"]);
                string ReportNote = BLLHelper.GetReportsNotes(lDataset.Tables["TBLCDSLREPORTNote"], vGlobalBillSC.PaymentDueDate.ToString("dd/MM/yyyy"));

                // The nested list is stored under "GlobalBill" here, whereas GetReportData uses
                // the key "ReportCombBillMainXTRAClientSC".
                lContainer.Add("GlobalBill", lsrptCombbill);
                lContainer.Add("BillReportNoteFileName", ReportNote);
                lContainer.Add("ClientList", ReportClientListSC);
                lContainer.Add("DATA", vGlobalBillSC);
            }

            // The container is passed by ref to the serializer.
            return BLLCompressor.Serialize(ref lContainer);
        }




        #region CombinedBill

        #region FillList
        /// <summary>
        /// Maps each client row to a print client-list entry. The list passed in is not read; a new
        /// list is returned, so callers must use the return value.
        /// </summary>
        public static List<vwRptGlobBillClientListSC> FillCombBillClientListForPrintSC(DataTable vDataTable, List<vwRptGlobBillClientListSC> mRptGlobBillClientListSC)
        {
            // This empty list is overwritten on the next statement.
            mRptGlobBillClientListSC = new List<vwRptGlobBillClientListSC>();


            mRptGlobBillClientListSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                        select new vwRptGlobBillClientListSC
                                        {
                                            // Column names differ from the target fields: city
                                            // comes from CCLIENTTHCITYPIN's sibling column
                                            // CCLIENTCITYPIN, state from cclientstatecountry, and
                                            // telephone from CCLIENTPHONEFAXNO. Country, pin code,
                                            // fax and family code are each set to a single space
                                            // rather than read from the row.
                                            nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                            cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                            cClientName = BLLConverter.GetString(dr, "cClientName"),
                                            cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                                            cClientAddress2 = BLLConverter.GetString(dr, "cClientAddress2"),
                                            cClientAddress3 = BLLConverter.GetString(dr, "cClientAddress3"),
                                            cClientCity = BLLConverter.GetString(dr,"CCLIENTCITYPIN"),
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
        /// Maps client rows for the print path. It returns null for a null or empty table, and the
        /// caller treats that as "no data". The phone, PAN and email values pass through the
        /// ReportHoldingBLL helpers together with the vUsername argument.
        /// </summary>
        private List<ReportCombBillMainClientSC> FillReportCombBillMainClientSC(DataTable vDataTable, string vFinancialyear, string vUsername)
        {
            // A null result, not an empty list, signals that there is no data.
            if (vDataTable == null) return null;
            if (vDataTable.Rows.Count == 0) return null;

            // COPAMT labels the opening balance. Negative gives its absolute value plus " Cr",
            // zero gives "--", and positive gives " Dr". The {0:0.00} format receives an already
            // converted string, so it has no effect: -1234.5 gives "1234.5 Cr", not "1234.50 Cr".
            List<ReportCombBillMainClientSC> lFillSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                    select new ReportCombBillMainClientSC
                                                    {
                                                        // CFINANCIALYEAR is not read from the row; every
                                                        // client gets the financial year passed in.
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
                                                        CITPANNUMBER =ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"),vUsername),
                                                        CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                                        CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                                                        CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                                                        CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                                                        CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                                                        NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                                                        CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                        CCLIENTCITYSTATPIN = BLLConverter.GetString(dr, "CCLIENTCITYSTATPIN"),
                                                        CEMAILADDRESS =ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"),vUsername),
                                                        CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                                                        CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                                        NOPENING = BLLConverter.GetDouble(dr, "NOPENING"),
                                                        COPAMT = (BLLConverter.GetDouble(dr, "NOPENING")) < 0 ? string.Format("{0:0.00}", (Convert.ToString(Math.Abs(BLLConverter.GetDouble(dr, "NOPENING")))) + " Cr") :(Math.Abs(BLLConverter.GetDouble(dr, "NOPENING")) == 0 ? "--" :  string.Format("{0:0.00}", (Convert.ToString(Math.Abs(BLLConverter.GetDouble(dr, "NOPENING"))))) + " Dr"),
                                                        CFINANCIALYEAR = vFinancialyear,

                                                    }).ToList();

            return lFillSC;
        }

        /// <summary>
        /// Maps every ledger row for the print path, with no filtering by client. Returns null when
        /// the table has no rows.
        /// </summary>
        public static List<ReportCombBillLedgerSC> FillReportPrintCombBillLedgerSC(DataTable vDataTable)
        {
            List<ReportCombBillLedgerSC> mCombBillLedgerSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mCombBillLedgerSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                 select new ReportCombBillLedgerSC
                                 {
                                     // The account code is read from column "cAccountcode";
                                     // DataRow column lookup ignores case when there is no exact
                                     // match, so this finds CACCOUNTCODE.
                                     CACCOUNTCODE = BLLConverter.GetString(dr, "cAccountcode"),
                                     CLEDGERDEBITCREDIT = BLLConverter.GetString(dr, "CLEDGERDEBITCREDIT"),
                                     CLEDGERNARRATION = BLLConverter.GetString(dr, "CLEDGERNARRATION"),
                                     DLEDGERDATE = BLLConverter.GetDateTime(dr, "DLEDGERDATE"),
                                     NLEDGERCREDITAMT = BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"),
                                     NLEDGERDEBITAMT = BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"),

                                 }).ToList();
            return mCombBillLedgerSC;
        }

        /// <summary>
        /// Maps every bill charge row for the print path, with no client filter and no ordering by
        /// NORDER. Returns null when the table has no rows, which the print validation reports as
        /// no bill data.
        /// </summary>
        public static List<ReportCombBillFirstSC> FillReportPrintCombBillFirstSC(DataTable vDataTable)
        {
            // Clears the static OldName, which every instance of this class shares.
            OldName = string.Empty;
            List<ReportCombBillFirstSC> mCombBillFirstSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mCombBillFirstSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                select new ReportCombBillFirstSC
                                {
                                    // NORDER is kept so that the nested path can sort each
                                    // client's charges by it.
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

            return mCombBillFirstSC;
        }

        /// <summary>
        /// Maps every holding transaction row for the print path. Returns null when the table has
        /// no rows.
        /// </summary>
        public static List<ReportCombBillHoldTranSC> FillReportPrintCombBillHoldTranSC(DataTable vDataTable)
        {
            OldName = string.Empty;
            List<ReportCombBillHoldTranSC> mCombBillHoldTranSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            mCombBillHoldTranSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                   select new ReportCombBillHoldTranSC
                                   {
                                       // A CISIN of exactly twelve "X" characters is shown as
                                       // "Other Charges " (with a trailing space); any other value
                                       // is copied as it is.
                                       CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                       CISIN = (BLLConverter.GetString(dr, "CISIN") == "XXXXXXXXXXXX") ? "Other Charges " : BLLConverter.GetString(dr, "CISIN"),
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
            return mCombBillHoldTranSC;
        }

        /// <summary>
        /// Maps note rows and resolves "*" placeholders. The passed list is discarded and a new
        /// list is returned.
        /// </summary>
        public static List<vwRptReportNoteSC> FillvwGlobRptBillReportNote(DataTable vDataTable, string payduedate, List<vwRptReportNoteSC> mGlobRptReportNote)
        {
            mGlobRptReportNote = new List<vwRptReportNoteSC>();

            mGlobRptReportNote = (from dr in vDataTable.Rows.Cast<DataRow>()
                                  select new vwRptReportNoteSC
                                  {
                                      // cNotes2 equal to "*" becomes a fixed instruction. cNotes3
                                      // equal to "*" becomes a payment reminder that embeds
                                      // payduedate, for example "Please make the above payments
                                      // before 31/03/2024 ,please ignore...". Other notes are
                                      // copied as they are.
                                      nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                      nCode = BLLConverter.GetInt32(dr, "nCode"),
                                      cNotes1 = BLLConverter.GetString(dr, "cNotes1"),
                                      cNotes2 = (BLLConverter.GetString(dr, "cNotes2") == "*") ? "Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order " : BLLConverter.GetString(dr, "cNotes2"),
                                      cNotes3 = (BLLConverter.GetString(dr, "cNotes3") == "*") ? "Please make the above payments before " + payduedate + " ,please ignore the bill if you have already paid  " : BLLConverter.GetString(dr, "cNotes3"),
                                      cNotes4 = BLLConverter.GetString(dr, "cNotes4"),
                                      cNotes5 = BLLConverter.GetString(dr, "cNotes5"),
                                      cNotes6 = BLLConverter.GetString(dr, "cNotes6")
                                  }).ToList();
            return mGlobRptReportNote;
        }

        /// <summary>
        /// Builds one nested entry per TblClient row. The client's id selects its rows from
        /// TblBillFirst and TblHold by CCLIENTBOID and from TBLCDSLLEDGER by CACCOUNTCODE. A second
        /// pass then computes the totals. Each child lookup scans its whole table once per client.
        /// </summary>
        private List<ReportCombBillMainXTRAClientSC> FillReportCombBillMainXTRAClientSC(DataSet vDataSet, string vFinancialyear,string vUsername)
        {
            // PLINQ does not keep the source order unless AsOrdered is used, so AsOrdered keeps
            // the client order in the result the same as in TblClient.
            List<ReportCombBillMainXTRAClientSC> lFillSC = (from dr in vDataSet.Tables["TblClient"].Rows.Cast<DataRow>().AsParallel().AsOrdered()
                                                            select new ReportCombBillMainXTRAClientSC
                                                            {
                                                                // PAN and email are stored twice: once after the
                                                                // ReportHoldingBLL helper with vUsername, and once
                                                                // raw in the ORIGINAL fields. The ?. leaves the
                                                                // charge list null when the client has no charge
                                                                // rows; otherwise the charges are sorted by NORDER.
                                                                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                                                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                                CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                                                                CCLIENTPHONEFAXNO = ReportHoldingBLL.getmobile(BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"),vUsername),
                                                                CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                                                                CCLIENTCITYSTATPIN = BLLConverter.GetString(dr, "CCLIENTCITYSTATPIN"),
                                                                CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                                                                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                                                CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"),vUsername),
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
                                                                COPAMT = (BLLConverter.GetDouble(dr, "NOPENING")) < 0 ? string.Format("{0:0.00}", (Convert.ToString(Math.Abs(BLLConverter.GetDouble(dr, "NOPENING"))))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dr, "NOPENING")) == 0 ? null : string.Format("{0:0.00}",Convert.ToString(Math.Abs(BLLConverter.GetDouble(dr, "NOPENING")))) + " Dr",
                                                                CEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"),vUsername),
                                                                CEMAILADDRESSORIGINAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),


                                                                ReportCombBillFirstSC = FillReportCombBillFirstSC(vDataSet.Tables["TblBillFirst"], BLLConverter.GetString(dr, "CCLIENTBOID"))?.OrderBy(x => x.NORDER).ToList(),
                                                                ReportCombBillLedgerSC = FillReportCombBillLedgerSC(vDataSet.Tables["TBLCDSLLEDGER"], BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                                ReportCombBillHoldTranSC = FillReportCombBillHoldTranSC(vDataSet.Tables["TblHold"], BLLConverter.GetString(dr, "CCLIENTBOID"))


                                                            }).ToList();
            // Runs after the list is built, so each client's child lists are already filled when
            // the totals are computed.
            lFillSC.ForEach(
                   
                   delegate (ReportCombBillMainXTRAClientSC p)
                   {
                       // Starts from the opening balance; charges and ledger movements are added
                       // on top to form the grand total.
                       double xOPAMT;
                       xOPAMT = p.NOPENING;
                       double outsiAMt = 0;
                       // CTOTAMT is set only when charges exist. For example, amounts 100 and 150
                       // sum to 250 and give "250.00 Dr", and a sum of -30 gives "30.00 Cr".
                       // Without charges, CTOTAMT is left as the object created it.
                       if (p.ReportCombBillFirstSC != null)
                           {
                           outsiAMt = p.ReportCombBillFirstSC.Sum(x => x.NBILLAMT);
                            xOPAMT = xOPAMT + outsiAMt;
                           p.CTOTAMT = outsiAMt < 0 ? string.Format("{0:0.00}", Math.Abs(outsiAMt)) + " Cr" : Math.Abs(outsiAMt) == 0 ? null : string.Format("{0:0.00}", Math.Abs(outsiAMt)) + " Dr";

                       }
                           
                    // Each ledger row adds its debit minus its credit, so credits lower the total.
                    if (p.ReportCombBillLedgerSC != null)
                           {
                           xOPAMT = xOPAMT+p.ReportCombBillLedgerSC.Sum(x => x.NLEDGERDEBITAMT - x.NLEDGERCREDITAMT);
                       }

                        // Grand total = opening + charges + (debits − credits). For example, an
                        // opening of -100 with charges of 250 and a ledger credit of 50 gives 100,
                        // shown as "100.00 Dr". A total of exactly 0 gives null.
                        p.CGRTOTAMT = xOPAMT < 0 ? string.Format("{0:0.00}", Math.Abs(xOPAMT)) + " Cr" : Math.Abs(xOPAMT) == 0 ? null : string.Format("{0:0.00}", Math.Abs(xOPAMT)) + " Dr";


                   }
                    );
            return lFillSC;
        }

        /// <summary>
        /// Builds the numbered client list. It returns null for a null or empty table. Each address
        /// is joined by BLLHelper.FormatAddress from three address lines, the city-pin column and
        /// the state-country column.
        /// </summary>
        private List<ReportClientListSC> FillReportCombBillClientSC(DataTable vDataTable)
        {
            if (vDataTable == null) return null;
            if (vDataTable.Rows.Count == 0) return null;
            // The query captures this counter and evaluates rows in sequence during ToList, so the
            // serial numbers run 1, 2, 3 in table order.
            int ROW_NUMBER = 1;
            List<ReportClientListSC> lFillSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                select new ReportClientListSC
                                                {
                                                    SrNo = ROW_NUMBER++,
                                                    BOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                    CLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                    BRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                    ADDRESS = BLLHelper.FormatAddress(BLLConverter.GetString(dr, "CCLIENTADDRESS1"), BLLConverter.GetString(dr, "CCLIENTADDRESS2"), BLLConverter.GetString(dr, "CCLIENTADDRESS3"), BLLConverter.GetString(dr, "CCLIENTCITYPIN"), BLLConverter.GetString(dr, "cclientstatecountry")),
                                                    cclientgstno = BLLConverter.GetString(dr, "cclientgstno"),
                                                    cclientservicestate = BLLConverter.GetString(dr, "cclientservicestate"),
                                                }).ToList();
            return lFillSC;
        }


        /// <summary>
        /// Returns the charge rows of one client, or null when none match. The match uses == on the
        /// CCLIENTBOID string column, so it is exact and case-sensitive. The result is not sorted
        /// here; the nested caller sorts it by NORDER.
        /// </summary>
        public static List<ReportCombBillFirstSC> FillReportCombBillFirstSC(DataTable vDataTable, string vCCLIENTBOID)
        {
            // This check must come first, because CopyToDataTable throws on an empty sequence of
            // rows.
            if (((from p in vDataTable.AsEnumerable().ToList() where p.Field<string>("CCLIENTBOID") == vCCLIENTBOID select p).ToList().Count() == 0)) return null;
            // AsOrdered keeps the matching rows in their table order in the copied DataTable.
            DataTable dt = (from x in vDataTable.AsEnumerable().ToList().AsParallel().AsOrdered() where x.Field<string>("CCLIENTBOID") == vCCLIENTBOID select x).ToList().CopyToDataTable();
            OldName = string.Empty;
            List<ReportCombBillFirstSC> lCombBillFirstSC = null;
            if (vDataTable.Rows.Count == 0)
            {
                lCombBillFirstSC = new List<ReportCombBillFirstSC>();
                return lCombBillFirstSC;
            }
            lCombBillFirstSC = (from dr in dt.Rows.Cast<DataRow>()
                                select new ReportCombBillFirstSC
                                {
                                    // Fields are read from the filtered copy dt, not from the full
                                    // table.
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

            return lCombBillFirstSC;
        }

        /// <summary>
        /// Returns the ledger rows whose CACCOUNTCODE equals the client id, or null when none
        /// match. The ledger is keyed by account code rather than by a CCLIENTBOID column.
        /// </summary>
        public static List<ReportCombBillLedgerSC> FillReportCombBillLedgerSC(DataTable vDataTable, string vCCLIENTBOID)
        {
            // The match check has to happen before CopyToDataTable, which throws when no rows
            // match.
            if (((from p in vDataTable.AsEnumerable().ToList() where p.Field<string>("CACCOUNTCODE") == vCCLIENTBOID select p).ToList().Count() == 0)) return null;
            DataTable dt = (from x in vDataTable.AsEnumerable().ToList().AsParallel().AsOrdered() where x.Field<string>("CACCOUNTCODE") == vCCLIENTBOID select x).ToList().CopyToDataTable();
            OldName = string.Empty;
            List<ReportCombBillLedgerSC> lCombBillFirstSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            lCombBillFirstSC = (from dr in dt.Rows.Cast<DataRow>()
                                select new ReportCombBillLedgerSC
                                {
                                    // Ledger amounts are kept as separate debit and credit values;
                                    // the total step in FillReportCombBillMainXTRAClientSC
                                    // subtracts credit from debit.
                                    CACCOUNTCODE = BLLConverter.GetString(dr, "cAccountcode"),
                                    CLEDGERDEBITCREDIT = BLLConverter.GetString(dr, "CLEDGERDEBITCREDIT"),
                                    CLEDGERNARRATION = BLLConverter.GetString(dr, "CLEDGERNARRATION"),
                                    DLEDGERDATE = BLLConverter.GetDateTime(dr, "DLEDGERDATE"),
                                    NLEDGERCREDITAMT = BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"),
                                    NLEDGERDEBITAMT = BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"),

                                }).ToList();
            return lCombBillFirstSC;
        }

        /// <summary>
        /// Returns one client's holding transaction rows, matched exactly on CCLIENTBOID, or null
        /// when none match. The mapping matches FillReportPrintCombBillHoldTranSC, including the
        /// "Other Charges " replacement.
        /// </summary>
        public static List<ReportCombBillHoldTranSC> FillReportCombBillHoldTranSC(DataTable vDataTable, string vCCLIENTBOID)
        {
            // As in the other per-client filters, this check must run first so that
            // CopyToDataTable is never given zero rows.
            if (((from p in vDataTable.AsEnumerable().ToList() where p.Field<string>("CCLIENTBOID") == vCCLIENTBOID select p).ToList().Count() == 0)) return null;
            DataTable dt = (from x in vDataTable.AsEnumerable().ToList().AsParallel().AsOrdered() where x.Field<string>("CCLIENTBOID") == vCCLIENTBOID select x).ToList().CopyToDataTable();

            OldName = string.Empty;
            List<ReportCombBillHoldTranSC> lCombBillFirstSC = null;
            if (vDataTable.Rows.Count == 0) return null;
            lCombBillFirstSC = (from dr in dt.Rows.Cast<DataRow>()
                                select new ReportCombBillHoldTranSC
                                {
                                    // Values are read from the filtered copy, so only this
                                    // client's rows are mapped.
                                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                    CISIN = (BLLConverter.GetString(dr, "CISIN") == "XXXXXXXXXXXX") ? "Other Charges " : BLLConverter.GetString(dr, "CISIN"),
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
            return lCombBillFirstSC;
        }

        #endregion
        #endregion
        static double result = 0.00;
        static double resultdr = 0.00;
        static double resultcr = 0.00;
        /// <summary>
        /// These fields are static, so one value is shared by every instance and every call; the
        /// fill methods set OldName to empty at their start.
        /// </summary>
        static string OldName = string.Empty;
    }
}
