using DevExpress.XtraReports.UI;
using BelmeRa.DAL.Reports;
using BelmeRa.Model.Reports;
using DevExpress.XtraReports.Parameters;
using DAL;
using static BelmeRa.DAL.MobileReport.ReportLayout;

namespace BelmeRa.DAL
{
    public partial class RptMobileClientHolding : XtraReport
    {
        /*
         * The layout of the holding statement, which the constructors build: company header on the
         * top margin, per client the company block and headline (GroupHeader2, grouped by Sort),
         * the statement title with BO id, PAN and run date (GroupHeaderClientBandMain), the client's
         * details (GroupHeader3), the column headings (GroupHeader4), one group per holding type
         * (GroupHeader1, GroupFooter1 with its quantity and value totals) and one line per holding
         * (Detail); the client's footer carries the grand totals, the market date, the notes, the
         * ledger balance and the dues sentence. Every parameter CreateDocument, Sort and
         * CreateDigitalFile read by name is registered here.
         */
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TopMargin = new TopMarginBand { Name = "TopMargin" };
            BottomMargin = new BottomMarginBand { Name = "BottomMargin" };
            Detail = new DetailBand { Name = "Detail" };
            PageFooter = new PageFooterBand { Name = "PageFooter" };
            GroupHeader2 = new GroupHeaderBand { Name = "GroupHeader2", Level = 5 };
            GroupHeaderClientBandMain = new GroupHeaderBand { Name = "GroupHeaderClientBandMain", Level = 4 };
            GroupHeader3 = new GroupHeaderBand { Name = "GroupHeader3", Level = 3 };
            GroupHeader4 = new GroupHeaderBand { Name = "GroupHeader4", Level = 2, RepeatEveryPage = true };
            GroupHeader1 = new GroupHeaderBand { Name = "GroupHeader1", Level = 1 };
            GroupFooter1 = new GroupFooterBand { Name = "GroupFooter1", Level = 1 };
            GroupFooterHoldingDesc = new GroupFooterBand { Name = "GroupFooterHoldingDesc", Level = 5 };
            formattingRule1 = new FormattingRule { Name = "formattingRule1" };
            calcField = new CalculatedField();

            #region Parameters
            pdHoldingDate = Param("pdHoldingDate");
            pdMarketDate = Param("pdMarketDate");
            pcCompanyName = Param("pcCompanyName");
            pcCompanyAddr1 = Param("pcCompanyAddr1");
            pcCompanyAddr2 = Param("pcCompanyAddr2");
            pcCompanyAddr3 = Param("pcCompanyAddr3");
            pcCompanyCitystatepin = Param("pcCompanyCitystatepin");
            pnLedgerAmt = Param("pnLedgerAmt", typeof(int), "0");
            pnClientList = Param("pnClientList", typeof(int), "0");
            pbPageEject = Param("pbPageEject", typeof(bool), "False");
            pnShowrate = Param("pnShowrate", typeof(int), "0");
            pcTelFax = Param("pcTelFax");
            pnSortorder = Param("pnSortorder", typeof(int), "0");
            pcPreprinted = Param("pcPreprinted");
            pnPreprintedLine = Param("pnPreprintedLine", typeof(int), "0");
            FileName = Param("FileName");
            NotesFileName = Param("NotesFileName");
            PrintBranchName = Param("PrintBranchName");
            PrintFamilyName = Param("PrintFamilyName");
            pcStRegNo = Param("pcStRegNo");
            pcStRegDate = Param("pcStRegDate");
            pcCompanytelfaxmail = Param("pcCompanytelfaxmail");
            DualPrinting = Param("DualPrinting");
            ReportPDFPassword = Param("ReportPDFPassword", typeof(int), "0");
            pbRundate = Param("pbRundate", typeof(bool), "False");
            EmailParam = Param("EmailParam");
            pcHeadLine = Param("pcHeadLine");
            pcReportNotes = Param("pcReportNotes");
            QueryParameters = Param("QueryParameters");
            FilePath = Param("FilePath");
            // Its callers (ReportHoldingDAL.SchedulerHoldingpdf) do not set the output and hand back
            // the DG index file and folder that only the Digital output writes.
            pReportOutput = Param("pReportOutput", typeof(string), "Digital");
            pISCLIENTWISEPDF = Param("pISCLIENTWISEPDF", typeof(bool), "False");
            #endregion

            #region Styles
            ReportHeaderStyle = Style("ReportHeaderStyle", 12F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.XtraPrinting.TextAlignment.MiddleCenter);
            PageHeaderLable = Style("PageHeaderLable", 9F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            PageHeaderData = Style("PageHeaderData", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            GroupHeaderLableStyle = Style("GroupHeaderLableStyle", 9F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            GroupHeaderDataStyle = Style("GroupHeaderDataStyle", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            DetailHeaderFooterStyle = Style("DetailHeaderFooterStyle", 9F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.XtraPrinting.TextAlignment.MiddleCenter);
            DetailHeader2 = Style("DetailHeader2", 9F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            ReportFooterStyle = Style("ReportFooterStyle", 8F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            evenStyle = Style("evenStyle", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            oddStyle = Style("oddStyle", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
            evenStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            oddStyle.BackColor = System.Drawing.Color.White;
            #endregion

            #region TopMargin : logo and company name
            lblnLogo = new XRPictureBox { Name = "lblnLogo", Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage };
            xrLabel1 = Label("xrLabel1", null, "ReportHeaderStyle");
            xrLabel1.DataBindings.Add(new XRBinding(pcCompanyName, "Text", string.Empty));
            xrLine2 = new XRLine { Name = "xrLine2" };
            TopMargin.Controls.AddRange(new XRControl[] { lblnLogo, xrLabel1, xrLine2 });
            #endregion

            #region GroupHeader2 : company block and headline, one group per client in the chosen order
            xrTableCell43 = Cell("xrTableCell43", null, "PageHeaderData");
            xrTableCell43.DataBindings.Add(new XRBinding(pcCompanyAddr1, "Text", string.Empty));
            xrTableCell39 = Cell("xrTableCell39", null, "PageHeaderData");
            xrTableCell39.DataBindings.Add(new XRBinding(pcCompanyCitystatepin, "Text", string.Empty));
            xrTableCell272 = Cell("xrTableCell272", null, "PageHeaderData");
            xrTableCell272.DataBindings.Add(new XRBinding(pcCompanytelfaxmail, "Text", string.Empty));
            xrTableRow23 = Row("xrTableRow23", xrTableCell43);
            xrTableRow5 = Row("xrTableRow5", xrTableCell39);
            xrTableRow104 = Row("xrTableRow104", xrTableCell272);
            xrTable30 = Table("xrTable30", xrTableRow23, xrTableRow5, xrTableRow104);
            xrLabel8 = Label("xrLabel8", null, "ReportHeaderStyle");
            xrLabel8.DataBindings.Add(new XRBinding(pcHeadLine, "Text", string.Empty));
            xrLine7 = new XRLine { Name = "xrLine7" };
            GroupHeader2.GroupFields.Add(new GroupField("CCLIENTBOID"));
            GroupHeader2.Controls.AddRange(new XRControl[] { xrTable30, xrLabel8, xrLine7 });
            GroupHeader2.BeforePrint += GroupHeader2_BeforePrint;
            #endregion

            #region GroupHeaderClientBandMain : statement title, BO id, PAN and run date and time
            xrLabel19 = Label("xrLabel19", "STATEMENT OF HOLDING", "ReportHeaderStyle");
            xrTableCell33 = Cell("xrTableCell33", "Holding as on", "PageHeaderLable");
            xrTableCell38 = Cell("xrTableCell38", null, "PageHeaderData");
            xrTableCell38.DataBindings.Add(new XRBinding(pdHoldingDate, "Text", "{0:dd/MM/yyyy}"));
            xrTableCell31 = Cell("xrTableCell31", "BO ID", "PageHeaderLable");
            xrBOIDCell = Cell("xrBOIDCell", null, "PageHeaderData", "CCLIENTBOID");
            xrTableCell4 = Cell("xrTableCell4", "PAN", "PageHeaderLable");
            xrTableCell24 = Cell("xrTableCell24", null, "PageHeaderData", "CITPANNUMBER");
            xrTableRow17 = Row("xrTableRow17", xrTableCell33, xrTableCell38);
            xrTableRow3 = Row("xrTableRow3", xrTableCell31, xrBOIDCell, xrTableCell4, xrTableCell24);
            xrTable5 = Table("xrTable5", xrTableRow17, xrTableRow3);
            xrlblRundate = Label("xrlblRundate", "Run Date :", "PageHeaderLable");
            xrPagerundate = new XRPageInfo { Name = "xrPagerundate", PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime, TextFormatString = "{0:dd/MM/yyyy}", StyleName = "PageHeaderData" };
            xrLabel3 = Label("xrLabel3", "Run Time :", "PageHeaderLable");
            xrPageInfo2 = new XRPageInfo { Name = "xrPageInfo2", PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime, TextFormatString = "{0:HH:mm:ss}", StyleName = "PageHeaderData" };
            GroupHeaderClientBandMain.GroupFields.Add(new GroupField("CCLIENTBOID"));
            GroupHeaderClientBandMain.Controls.AddRange(new XRControl[] { xrLabel19, xrTable5, xrlblRundate, xrPagerundate, xrLabel3, xrPageInfo2 });
            #endregion

            #region GroupHeader3 : client details
            xrTableCell14 = Cell("xrTableCell14", "Client Name", "GroupHeaderLableStyle");
            xrTableCell15 = Cell("xrTableCell15", null, "GroupHeaderDataStyle", "CCLIENTNAME");
            xrTableCell37 = Cell("xrTableCell37", "Client Code", "GroupHeaderLableStyle");
            xrTableCell52 = Cell("xrTableCell52", null, "GroupHeaderDataStyle", "CLDCLIENTCODE");
            xrTableCell20 = Cell("xrTableCell20", "Address", "GroupHeaderLableStyle");
            xrTableCell21 = Cell("xrTableCell21", null, "GroupHeaderDataStyle", "CCLIENTADDRESS1");
            xrTableCell45 = Cell("xrTableCell45", "Second Holder", "GroupHeaderLableStyle");
            xrTableCell53 = Cell("xrTableCell53", null, "GroupHeaderDataStyle", "CCLIENTSHNAME");
            xrTableCell22 = Cell("xrTableCell22", null, "GroupHeaderLableStyle");
            xrTableCell23 = Cell("xrTableCell23", null, "GroupHeaderDataStyle", "CCLIENTADDRESS2");
            xrTableCell46 = Cell("xrTableCell46", "Third Holder", "GroupHeaderLableStyle");
            xrTableCell54 = Cell("xrTableCell54", null, "GroupHeaderDataStyle", "CCLIENTTHNAME");
            xrTableCell18 = Cell("xrTableCell18", null, "GroupHeaderLableStyle");
            xrTableCell19 = Cell("xrTableCell19", null, "GroupHeaderDataStyle", "CCLIENTADDRESS3");
            xrTableCell47 = Cell("xrTableCell47", "Status", "GroupHeaderLableStyle");
            xrTableCell55 = Cell("xrTableCell55", null, "GroupHeaderDataStyle", "CCUSTOMERSTATUS");
            xrTableCell36 = Cell("xrTableCell36", null, "GroupHeaderLableStyle");
            xrTableCell44 = Cell("xrTableCell44", null, "GroupHeaderDataStyle", "CCLIENTCITYPIN");
            xrTableCell32 = Cell("xrTableCell32", "Category", "GroupHeaderLableStyle");
            xrCustomerCategory = Cell("xrCustomerCategory", null, "GroupHeaderDataStyle", "CCUSTOMERCATEGORY");
            xrTableCell34 = Cell("xrTableCell34", "Phone / Fax", "GroupHeaderLableStyle");
            xrTableCell26 = Cell("xrTableCell26", null, "GroupHeaderDataStyle", "CCLIENTPHONEFAXNO");
            xrTableCell49 = Cell("xrTableCell49", "Email", "GroupHeaderLableStyle");
            xrTableCell57 = Cell("xrTableCell57", null, "GroupHeaderDataStyle", "CEMAILADDRESS");
            lblBranch = Cell("lblBranch", "Branch", "GroupHeaderLableStyle");
            TxtBranch = Cell("TxtBranch", null, "GroupHeaderDataStyle", "CBRANCHNAME");
            lblFamily = Cell("lblFamily", "Family", "GroupHeaderLableStyle");
            TxtFamily = Cell("TxtFamily", null, "GroupHeaderDataStyle", "CFAMILYNAME");
            xrTableRow6 = Row("xrTableRow6", xrTableCell14, xrTableCell15, xrTableCell37, xrTableCell52);
            xrTableRow9 = Row("xrTableRow9", xrTableCell20, xrTableCell21, xrTableCell45, xrTableCell53);
            xrTableRow10 = Row("xrTableRow10", xrTableCell22, xrTableCell23, xrTableCell46, xrTableCell54);
            xrTableRow8 = Row("xrTableRow8", xrTableCell18, xrTableCell19, xrTableCell47, xrTableCell55);
            xrTableRow22 = Row("xrTableRow22", xrTableCell36, xrTableCell44, xrTableCell32, xrCustomerCategory);
            xrTableRow7 = Row("xrTableRow7", xrTableCell34, xrTableCell26, xrTableCell49, xrTableCell57);
            xrTableRow12 = Row("xrTableRow12", lblBranch, TxtBranch, lblFamily, TxtFamily);
            xrTable3 = Table("xrTable3", xrTableRow6, xrTableRow9, xrTableRow10, xrTableRow8, xrTableRow22, xrTableRow7, xrTableRow12);
            GroupHeader3.GroupFields.Add(new GroupField("CCLIENTBOID"));
            GroupHeader3.Controls.Add(xrTable3);
            #endregion

            #region GroupHeader4 : column headings
            xrTableCell9 = Cell("xrTableCell9", "ISIN", "DetailHeaderFooterStyle");
            xrTableCell10 = Cell("xrTableCell10", "Security Name", "DetailHeaderFooterStyle");
            xrTableCell12 = Cell("xrTableCell12", "Settlement Id", "DetailHeaderFooterStyle");
            xrTableCell13 = Cell("xrTableCell13", "Quantity", "DetailHeaderFooterStyle");
            xrTableCell30 = Cell("xrTableCell30", "Rate", "DetailHeaderFooterStyle");
            xrTableCell29 = Cell("xrTableCell29", "Value", "DetailHeaderFooterStyle");
            xrTableRow2 = Row("xrTableRow2", xrTableCell9, xrTableCell10, xrTableCell12, xrTableCell13, xrTableCell30, xrTableCell29);
            xrTable2 = Table("xrTable2", xrTableRow2);
            GroupHeader4.GroupFields.Add(new GroupField("CCLIENTBOID"));
            GroupHeader4.Controls.Add(xrTable2);
            #endregion

            #region GroupHeader1 and GroupFooter1 : one group per holding type, with its totals
            xrTableCell16 = Cell("xrTableCell16", "Holding Type :", "DetailHeader2");
            xrTableCell17 = Cell("xrTableCell17", null, "DetailHeader2", "CHOLDINGTYPEDESCRIPTION");
            xrTableRow11 = Row("xrTableRow11", xrTableCell16, xrTableCell17);
            xrTable7 = Table("xrTable7", xrTableRow11);
            GroupHeader1.GroupFields.Add(new GroupField("NHOLDINGTYPE"));
            GroupHeader1.Controls.Add(xrTable7);

            lblcHoldingGrHead = Cell("lblcHoldingGrHead", "Total", "DetailHeaderFooterStyle");
            nHoldingGrQtyTotal = Sum("nHoldingGrQtyTotal", "NHOLDINGQTY", "{0:0.000}", "DetailHeaderFooterStyle");
            xrTableCell11 = Cell("xrTableCell11", null, "DetailHeaderFooterStyle");
            TxtGrpVal = Sum("TxtGrpVal", "NAMT", "{0:0.00}", "DetailHeaderFooterStyle");
            xrTableRow4 = Row("xrTableRow4", lblcHoldingGrHead, nHoldingGrQtyTotal, xrTableCell11, TxtGrpVal);
            xrTable6 = Table("xrTable6", xrTableRow4);
            GroupFooter1.Controls.Add(xrTable6);
            #endregion

            #region Detail : one line per holding
            xrTableCell1 = Cell("xrTableCell1", null, null, "CISINCODE");
            xrTableCell1.BeforePrint += xrTableCell1_BeforePrint;
            xrTableCell2 = Cell("xrTableCell2", null, null, "CISINSHORTNAME");
            xrTableCell6 = Cell("xrTableCell6", null, null, "CSETTLEMENTID");
            xrTableCell7 = Cell("xrTableCell7", null, null, "NHOLDINGQTY", "{0:0.000}");
            xrTableCell8 = Cell("xrTableCell8", null, null, "NRATE", "{0:0.00}");
            xrTableCell3 = Cell("xrTableCell3", null, null, "NAMT", "{0:0.00}");
            xrTableRow1 = Row("xrTableRow1", xrTableCell1, xrTableCell2, xrTableCell6, xrTableCell7, xrTableCell8, xrTableCell3);
            xrTable1 = Table("xrTable1", xrTableRow1);
            xrTable1.EvenStyleName = "evenStyle";
            xrTable1.OddStyleName = "oddStyle";
            Detail.Controls.Add(xrTable1);
            #endregion

            #region GroupFooterHoldingDesc : the client's totals, market date, notes, ledger balance and dues
            lblcHoldingGrAllHead = Cell("lblcHoldingGrAllHead", "Grand Total", "DetailHeaderFooterStyle");
            nHoldingGrAllQtyTotal = Sum("nHoldingGrAllQtyTotal", "NHOLDINGQTY", "{0:0.000}", "DetailHeaderFooterStyle");
            xrTableCell25 = Cell("xrTableCell25", null, "DetailHeaderFooterStyle");
            nHoldingGrAllVALTotal = Sum("nHoldingGrAllVALTotal", "NAMT", "{0:0.00}", "DetailHeaderFooterStyle");
            xrTableRow21 = Row("xrTableRow21", lblcHoldingGrAllHead, nHoldingGrAllQtyTotal, xrTableCell25, nHoldingGrAllVALTotal);
            xrTable9 = Table("xrTable9", xrTableRow21);

            xrTableCell42 = Cell("xrTableCell42", null, "ReportFooterStyle");
            xrTableCell42.Visible = false;
            xrTableCell42.BeforePrint += xrTableCell42_BeforePrint;
            xrTableCell41 = Cell("xrTableCell41", null, "ReportFooterStyle");
            xrTableCell41.Visible = false;
            xrTableCell5 = Cell("xrTableCell5", "Valuation at the closing rates of", "ReportFooterStyle");
            lblMrkdate = Cell("lblMrkdate", null, "ReportFooterStyle");
            lblMrkdate.DataBindings.Add(new XRBinding(pdMarketDate, "Text", "{0:dd/MM/yyyy}"));
            xrTableCell28 = Cell("xrTableCell28", null, "ReportFooterStyle");
            xrTableCell35 = Cell("xrTableCell35", "Notes :", "ReportFooterStyle");
            xrTableCell27 = Cell("xrTableCell27", null, "ReportFooterStyle");
            xrHoldReportnote1 = Cell("xrHoldReportnote1", null, "ReportFooterStyle");
            xrHoldReportnote1.Multiline = true;
            xrHoldReportnote1.DataBindings.Add(new XRBinding(pcReportNotes, "Text", string.Empty));
            xrTableCell40 = Cell("xrTableCell40", "Ledger Balance :", "ReportFooterStyle");
            xrLedgerBal = Cell("xrLedgerBal", null, "ReportFooterStyle");
            xrTableRow20 = Row("xrTableRow20", xrTableCell42);
            xrTableRow19 = Row("xrTableRow19", xrTableCell41);
            xrTableRow13 = Row("xrTableRow13", xrTableCell5, lblMrkdate, xrTableCell28);
            xrTableRow14 = Row("xrTableRow14", xrTableCell35);
            xrTableRow15 = Row("xrTableRow15", xrTableCell27);
            xrTableRow16 = Row("xrTableRow16", xrHoldReportnote1);
            xrTableRow18 = Row("xrTableRow18", xrTableCell40, xrLedgerBal);
            xrTable10 = Table("xrTable10", xrTableRow18, xrTableRow20, xrTableRow19, xrTableRow13, xrTableRow14, xrTableRow15, xrTableRow16);
            GroupFooterHoldingDesc.Controls.AddRange(new XRControl[] { xrTable9, xrTable10 });
            #endregion

            #region PageFooter : page number
            xrPageInfo1 = new XRPageInfo { Name = "xrPageInfo1", PageInfo = DevExpress.XtraPrinting.PageInfo.Number, TextFormatString = "Page {0}", StyleName = "ReportFooterStyle" };
            PageFooter.Controls.Add(xrPageInfo1);
            #endregion

            Bands.AddRange(new Band[] { TopMargin, GroupHeader2, GroupHeaderClientBandMain, GroupHeader3, GroupHeader4, GroupHeader1, Detail, GroupFooter1, GroupFooterHoldingDesc, PageFooter, BottomMargin });
            FormattingRuleSheet.Add(formattingRule1);
            StyleSheet.AddRange(new XRControlStyle[] { ReportHeaderStyle, PageHeaderLable, PageHeaderData, GroupHeaderLableStyle, GroupHeaderDataStyle, DetailHeaderFooterStyle, DetailHeader2, ReportFooterStyle, evenStyle, oddStyle });
            Parameters.AddRange(new Parameter[] { pdHoldingDate, pdMarketDate, pcCompanyName, pcCompanyAddr1, pcCompanyAddr2, pcCompanyAddr3, pcCompanyCitystatepin, pnLedgerAmt, pnClientList, pbPageEject, pnShowrate, pcTelFax, pnSortorder, pcPreprinted, pnPreprintedLine, FileName, NotesFileName, PrintBranchName, PrintFamilyName, pcStRegNo, pcStRegDate, pcCompanytelfaxmail, DualPrinting, ReportPDFPassword, pbRundate, EmailParam, pcHeadLine, pcReportNotes, QueryParameters, FilePath, pReportOutput, pISCLIENTWISEPDF });
            Margins = new DevExpress.Drawing.DXMargins(30F, 30F, 120F, 40F);
            PageHeight = 1169;
            PageWidth = 827;
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
        }

        private static XRControlStyle Style(string vName, float vSize, DevExpress.Drawing.DXFontStyle vFontStyle, DevExpress.XtraPrinting.TextAlignment vAlignment)
        {
            return new XRControlStyle { Name = vName, Font = new DevExpress.Drawing.DXFont("Times New Roman", vSize, vFontStyle), TextAlignment = vAlignment };
        }

        private static XRLabel Label(string vName, string vText, string vStyleName)
        {
            return new XRLabel { Name = vName, Text = vText, StyleName = vStyleName };
        }
    }
}
