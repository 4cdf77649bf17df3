/*
 * The mobile client financial statement: one client's ledger entries (date, voucher, bank and
 * cheque, narration, debit, credit and running balance) for a period, under the company header,
 * grouped per client with debit and credit totals. ReportFinancialStDAL.MobileClientFinancialStReport
 * builds it with the company logo, sets its parameters by name and binds the ledger table
 * (TBLCDSLLEDGER). CreateDocument works as its sibling statements do (RptMobileClientTransactionSt,
 * RptMobileClientHolding): preprinted stationery blanks the company text, pbRundate shows the run
 * date, PrintBranchName and PrintFamilyName show those cells, and pReportOutput picks the output:
 * "XLS" and "PDF" write FilePath\FileName, "PDF" with pISCLIENTWISEPDF one FilePath\<BOID>H.pdf a
 * client, and "Preview" builds the pages.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using static BelmeRa.DAL.MobileReport.ReportLayout;

namespace BelmeRa.DAL.MobileReport
{
    /// <summary>
    /// Both constructors build every band, control and parameter in code through
    /// InitializeComponent. A parameter is found by the name passed to Param, so renaming one
    /// breaks any code that sets it by that name.
    /// </summary>
    public class RptMobileClientFinancialSt : XtraReport
    {
        /// <summary>
        /// Logo stream from the caller, loaded into the logo picture box when the document is
        /// created on plain paper; null or empty leaves the box without an image.
        /// </summary>
        private MemoryStream mLogo = null;
        /// <summary>
        /// Folder given to the second constructor; the files themselves go to FilePath.
        /// </summary>
        private string mfilepath = string.Empty;
        private IContainer components = null;

        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// Both group headers group on CCLIENTBOID. The Level 1 header is the outer one, so the
        /// client block prints once per client. The Level 0 header, with RepeatEveryPage, prints
        /// the column headings again on each page of that client.
        /// </summary>
        private GroupHeaderBand GroupHeaderClient;
        private GroupHeaderBand GroupHeaderColumns;
        private DetailBand Detail;
        private GroupFooterBand GroupFooterClient;
        private PageFooterBand PageFooter;
        private XRPictureBox lblnLogo;
        private XRLabel lblCompanyName;
        private XRLabel lblCompanyAddress;
        private XRLabel lblCompanyContact;
        private XRLabel lblHeadLine;
        private XRLine xrLineHeader;
        private XRLabel lblRundate;
        private XRPageInfo xrPageRundate;
        private XRTable tblClient;
        private XRTableCell lblBranch;
        private XRTableCell TxtBranch;
        private XRTableCell lblFamily;
        private XRTableCell TxtFamily;
        private XRTable tblColumns;
        private XRTable tblLedger;
        private XRTable tblTotals;
        private XRLabel lblSpecialNote;
        private XRLabel lblCompanyFoot;
        private XRPageInfo xrPageNumber;

        /// <summary>
        /// Param creates every parameter with Visible false, so none is asked for on preview. Only
        /// the bool and int ones get a type, with a default text of False or 0.
        /// </summary>
        private Parameter QueryParameters;
        private Parameter p_cCompanyfoot;
        private Parameter pcCompanyName;
        private Parameter pcCompanyAddr1;
        private Parameter pcCompanyAddr2;
        private Parameter pcCompanyAddr3;
        private Parameter pcCompanyCitystatepin;
        private Parameter pcCompanytelfaxmail;
        private Parameter pcStRegNo;
        private Parameter pcStRegDate;
        private Parameter pbPageBreak;
        private Parameter pcFromdate;
        private Parameter pcTodate;
        private Parameter pcSpecialnote;
        private Parameter pccompanypan;
        private Parameter pcPreprinted;
        private Parameter pnPreprintedLine;
        private Parameter PrintBranchName;
        private Parameter PrintFamilyName;
        private Parameter pnSortorder;
        private Parameter pbRundate;
        private Parameter ReportPDFPassword;
        private Parameter FileName;
        private Parameter FilePath;
        private Parameter pReportOutput;
        private Parameter pISCLIENTWISEPDF;

        public RptMobileClientFinancialSt()
        {
            InitializeComponent();
        }

        public RptMobileClientFinancialSt(MemoryStream vLogo, string lcfilepath)
        {
            InitializeComponent();
            mLogo = vLogo;
            mfilepath = lcfilepath;
        }

        /// <summary>
        /// All parameter and control changes are made first, so whichever output branch follows
        /// uses the blanked company text, hidden cells and page break setting.
        /// </summary>
        public override void CreateDocument(bool buildPagesInBackground)
        {
            // "N" means plain paper with the logo; anything else is preprinted stationery, so the
            // company text and rule are blanked and the top margin takes pnPreprintedLine.
            if (Convert.ToString(pcPreprinted.Value) == "N")
            {
                if (mLogo != null && mLogo.Length > 0)
                    lblnLogo.Image = System.Drawing.Image.FromStream(mLogo);
            }
            else
            {
                pcCompanyName.Value = string.Empty;
                pcCompanyAddr1.Value = string.Empty;
                pcCompanyAddr2.Value = string.Empty;
                pcCompanyAddr3.Value = string.Empty;
                pcCompanyCitystatepin.Value = string.Empty;
                pcCompanytelfaxmail.Value = string.Empty;
                pcStRegNo.Value = string.Empty;
                pcStRegDate.Value = string.Empty;
                xrLineHeader.Visible = false;
                lblnLogo.ImageUrl = null;
                // A value of 0 or less keeps the top margin of 120 set in InitializeComponent. A
                // value of 150, for example, makes the top band 150 high.
                if (Convert.ToInt32(pnPreprintedLine.Value) > 0)
                    TopMargin.HeightF = Convert.ToInt32(pnPreprintedLine.Value);
            }

            // Hides both the "Run Date :" caption and the date itself.
            if (!Convert.ToBoolean(pbRundate.Value))
            {
                lblRundate.Text = string.Empty;
                xrPageRundate.Visible = false;
            }

            // The cells show unless the value is exactly "N", so null, empty or lowercase "n" all
            // show them.
            lblBranch.Visible = TxtBranch.Visible = Convert.ToString(PrintBranchName.Value) != "N";
            lblFamily.Visible = TxtFamily.Visible = Convert.ToString(PrintFamilyName.Value) != "N";
            // When this is true, each client after the first starts on a new page.
            GroupHeaderClient.PageBreak = Convert.ToBoolean(pbPageBreak.Value) ? PageBreak.BeforeBandExceptFirstEntry : PageBreak.None;

            // The match is exact and case-sensitive. Any value other than "XLS", "PDF" or
            // "Preview" builds and writes nothing. With FilePath "Out" and FileName "ST01", "XLS"
            // writes Out\ST01.xls.
            string lcOutput = Convert.ToString(pReportOutput.Value);
            if (lcOutput == "XLS")
                ExportToXls(string.Format("{0}\\{1}.xls", FilePath.Value, FileName.Value));
            if (lcOutput == "PDF")
            {
                if (!Convert.ToBoolean(pISCLIENTWISEPDF.Value))
                    ExportToPdf(string.Format("{0}\\{1}.pdf", FilePath.Value, FileName.Value));
                else
                    CreateClientWisePDF();
            }
            else if (lcOutput == "Preview")
                base.CreateDocument(buildPagesInBackground);
        }

        /// <summary>
        /// Writes one PDF a client, from that client's rows of the bound ledger table, then binds
        /// the whole table again.
        /// </summary>
        private void CreateClientWisePDF()
        {
            // Only a DataTable source is split. With any other kind of source, no per-client file
            // is written.
            DataTable mLedger = DataSource as DataTable;
            if (mLedger == null)
                return;
            string lcFolderPath = Convert.ToString(FilePath.Value);
            // Rows whose CCLIENTBOID is DBNull convert to an empty string, so they are grouped
            // together and written to FilePath\H.pdf.
            foreach (var mClientRows in mLedger.Rows.Cast<DataRow>().GroupBy(r => Convert.ToString(r["CCLIENTBOID"])))
            {
                // Clone copies only the schema, and ImportRow copies each row's values, so the
                // bound table itself is not changed.
                DataTable mClientLedger = mLedger.Clone();
                foreach (DataRow mRow in mClientRows)
                    mClientLedger.ImportRow(mRow);
                DataSource = mClientLedger;
                ExportToPdf(string.Format("{0}\\{1}H.pdf", lcFolderPath, mClientRows.Key));
                // Drops the pages built for this client before the next client's export.
                Pages.Clear();
            }
            // Binds the full table again, so the report ends with the same source it started with.
            DataSource = mLedger;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Margins of 30, 30, 120 and 40 sit on an A4 page of 827 by 1169. Debit and credit cells
        /// use "{0:0.00;-0.00; }", so 12.5 prints 12.50, -3 prints -3.00 and 0 prints blank. The
        /// group totals use "0.00", so a zero total prints 0.00.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            TopMargin = new TopMarginBand { Name = "TopMargin" };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin" };
            GroupHeaderClient = new GroupHeaderBand { Name = "GroupHeaderClient", Level = 1 };
            GroupHeaderColumns = new GroupHeaderBand { Name = "GroupHeaderColumns", Level = 0, RepeatEveryPage = true };
            Detail = new DetailBand { Name = "Detail" };
            GroupFooterClient = new GroupFooterBand { Name = "GroupFooterClient", Level = 1 };
            PageFooter = new PageFooterBand { Name = "PageFooter" };

            QueryParameters = Param("QueryParameters");
            p_cCompanyfoot = Param("p_cCompanyfoot");
            pcCompanyName = Param("pcCompanyName");
            pcCompanyAddr1 = Param("pcCompanyAddr1");
            pcCompanyAddr2 = Param("pcCompanyAddr2");
            pcCompanyAddr3 = Param("pcCompanyAddr3");
            pcCompanyCitystatepin = Param("pcCompanyCitystatepin");
            pcCompanytelfaxmail = Param("pcCompanytelfaxmail");
            pcStRegNo = Param("pcStRegNo");
            pcStRegDate = Param("pcStRegDate");
            pbPageBreak = Param("pbPageBreak", typeof(bool), "False");
            pcFromdate = Param("pcFromdate");
            pcTodate = Param("pcTodate");
            pcSpecialnote = Param("pcSpecialnote");
            pccompanypan = Param("pccompanypan");
            pcPreprinted = Param("pcPreprinted");
            pnPreprintedLine = Param("pnPreprintedLine", typeof(int), "0");
            PrintBranchName = Param("PrintBranchName");
            PrintFamilyName = Param("PrintFamilyName");
            pnSortorder = Param("pnSortorder", typeof(int), "0");
            pbRundate = Param("pbRundate", typeof(bool), "False");
            ReportPDFPassword = Param("ReportPDFPassword", typeof(int), "0");
            FileName = Param("FileName");
            FilePath = Param("FilePath");
            pReportOutput = Param("pReportOutput");
            pISCLIENTWISEPDF = Param("pISCLIENTWISEPDF", typeof(bool), "False");

            // Company header on the top margin.
            lblnLogo = new XRPictureBox { Name = "lblnLogo", Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage };
            lblCompanyName = ParamLabel("lblCompanyName", pcCompanyName);
            lblCompanyAddress = ParamLabel("lblCompanyAddress", pcCompanyAddr1);
            lblCompanyContact = ParamLabel("lblCompanyContact", pcCompanytelfaxmail);
            xrLineHeader = new XRLine { Name = "xrLineHeader" };
            TopMargin.Controls.AddRange(new XRControl[] { lblnLogo, lblCompanyName, lblCompanyAddress, lblCompanyContact, xrLineHeader });

            // Per client: title and period, run date, the client's name, BO id, branch and family.
            lblHeadLine = new XRLabel { Name = "lblHeadLine", Text = "FINANCIAL STATEMENT" };
            lblRundate = new XRLabel { Name = "lblRundate", Text = "Run Date :" };
            xrPageRundate = new XRPageInfo { Name = "xrPageRundate", PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime, TextFormatString = "{0:dd/MM/yyyy}" };
            XRTableCell mFrom = Cell("xrFromDate", null);
            mFrom.DataBindings.Add(new XRBinding(pcFromdate, "Text", "From {0}"));
            XRTableCell mTo = Cell("xrToDate", null);
            mTo.DataBindings.Add(new XRBinding(pcTodate, "Text", "To {0}"));
            lblBranch = Cell("lblBranch", "Branch");
            TxtBranch = Cell("TxtBranch", null, null, "CBRANCHNAME");
            lblFamily = Cell("lblFamily", "Family");
            TxtFamily = Cell("TxtFamily", null, null, "CFAMILYNAME");
            tblClient = Table("tblClient",
                Row("xrRowPeriod", mFrom, mTo),
                Row("xrRowClient", Cell("lblClientId", "BO ID"), Cell("TxtClientId", null, null, "CCLIENTBOID"), Cell("lblClientName", "Name"), Cell("TxtClientName", null, null, "CCLIENTNAME")),
                Row("xrRowBranch", lblBranch, TxtBranch, lblFamily, TxtFamily));
            GroupHeaderClient.GroupFields.Add(new GroupField("CCLIENTBOID"));
            GroupHeaderClient.Controls.AddRange(new XRControl[] { lblHeadLine, lblRundate, xrPageRundate, tblClient });

            // Column headings, repeated on every page of a client.
            tblColumns = Table("tblColumns", Row("xrRowColumns", Cell("xrHeadDate", "Date"), Cell("xrHeadVoucher", "Voucher"), Cell("xrHeadCheque", "Bank / Cheque"),
                Cell("xrHeadNarration", "Narration"), Cell("xrHeadDebit", "Debit"), Cell("xrHeadCredit", "Credit"), Cell("xrHeadBalance", "Balance")));
            GroupHeaderColumns.GroupFields.Add(new GroupField("CCLIENTBOID"));
            GroupHeaderColumns.Controls.Add(tblColumns);

            // One line per ledger entry.
            tblLedger = Table("tblLedger", Row("xrRowLedger", Cell("xrLedgerDate", null, null, "CDLEDGERDATE"), Cell("xrLedgerVoucher", null, null, "CLEDGERVOUCHERNUMBER"),
                Cell("xrLedgerCheque", null, null, "CBANKCHEQUENO"), Cell("xrLedgerNarration", null, null, "CLEDGERNARRATION"), Cell("xrLedgerDebit", null, null, "NLEDGERDEBITAMT", "{0:0.00;-0.00; }"),
                Cell("xrLedgerCredit", null, null, "NLEDGERCREDITAMT", "{0:0.00;-0.00; }"), Cell("xrLedgerBalance", null, null, "CBALANCE")));
            Detail.Controls.Add(tblLedger);

            // The client's debit and credit totals, the special note and the company's name.
            tblTotals = Table("tblTotals", Row("xrRowTotals", Cell("lblTotal", "Total"), Sum("xrTotalDebit", "NLEDGERDEBITAMT", "{0:0.00}"), Sum("xrTotalCredit", "NLEDGERCREDITAMT", "{0:0.00}")));
            lblSpecialNote = ParamLabel("lblSpecialNote", pcSpecialnote);
            lblCompanyFoot = ParamLabel("lblCompanyFoot", p_cCompanyfoot);
            GroupFooterClient.Controls.AddRange(new XRControl[] { tblTotals, lblSpecialNote, lblCompanyFoot });

            xrPageNumber = new XRPageInfo { Name = "xrPageNumber", PageInfo = DevExpress.XtraPrinting.PageInfo.Number, TextFormatString = "Page {0}" };
            PageFooter.Controls.Add(xrPageNumber);

            Bands.AddRange(new Band[] { TopMargin, GroupHeaderClient, GroupHeaderColumns, Detail, GroupFooterClient, PageFooter, BottomMargin });
            Parameters.AddRange(new Parameter[] { QueryParameters, p_cCompanyfoot, pcCompanyName, pcCompanyAddr1, pcCompanyAddr2, pcCompanyAddr3, pcCompanyCitystatepin, pcCompanytelfaxmail,
                pcStRegNo, pcStRegDate, pbPageBreak, pcFromdate, pcTodate, pcSpecialnote, pccompanypan, pcPreprinted, pnPreprintedLine, PrintBranchName, PrintFamilyName, pnSortorder,
                pbRundate, ReportPDFPassword, FileName, FilePath, pReportOutput, pISCLIENTWISEPDF });
            Margins = new DevExpress.Drawing.DXMargins(30F, 30F, 120F, 40F);
            PageHeight = 1169;
            PageWidth = 827;
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
        }

        /// <summary>
        /// The label's text is the parameter's value with no format, so setting a parameter to an
        /// empty string leaves its label blank.
        /// </summary>
        private static XRLabel ParamLabel(string vName, Parameter vParameter)
        {
            XRLabel mLabel = new XRLabel { Name = vName };
            mLabel.DataBindings.Add(new XRBinding(vParameter, "Text", string.Empty));
            return mLabel;
        }
    }
}
