/*
 * Configures and produces a holdings statement for each depository client from a list of holding
 * rows. CreateDocument reads the report parameters to set up the header for plain or preprinted
 * stationery, the run date, ledger balance, branch and family fields and the rate columns, then
 * calls Sort to set the group fields. It then branches on pReportOutput to export to Excel, one
 * PDF, one PDF per client, a digital file, or to build pages for email or preview. The per-client
 * path temporarily replaces DataSource with each client's rows and clears the pages between
 * exports. The logo stream must be supplied through the second constructor, because CreateDocument
 * reads it on every path.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using System.IO;
using System.Drawing;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL
{
    public partial class RptMobileClientHolding : DevExpress.XtraReports.UI.XtraReport
    {
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Logo image stream from the caller; CreateDocument loads it into the logo picture box.
        /// </summary>
        MemoryStream mLogo = null;
        /// <summary>
        /// File path given to the second constructor; it is only stored here.
        /// </summary>
        private string mfilepath = string.Empty;
        /// <summary>
        /// Search criteria taken from the QueryParameters parameter each time the document is
        /// created.
        /// </summary>
        HoldingSC mHoldingSC = null;
        XtraReport mXtraReport = null;
        List<ReportHoldingSC> _HoldingList;
        /// <summary>
        /// Holds the first list that was bound as DataSource, kept across calls.
        /// </summary>
        List<ReportHoldingSC> _HoldingListDatasource;

        private System.ComponentModel.IContainer components = null;
        private TopMarginBand TopMargin;
        private XRLine xrLine2;
        private XRLabel xrLabel1;
        private XRPictureBox lblnLogo;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell3;
        private PageFooterBand PageFooter;
        private XRPageInfo xrPageInfo1;
        private GroupHeaderBand GroupHeaderClientBandMain;
        private XRTable xrTable5;
        private XRTableRow xrTableRow17;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell38;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell31;
        /// <summary>
        /// BOID cell of the client group header; CreateDocument hooks its print events.
        /// </summary>
        private XRTableCell xrBOIDCell;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell24;
        private XRPageInfo xrPagerundate;
        private XRLabel xrLabel3;
        private XRPageInfo xrPageInfo2;
        private XRLabel xrlblRundate;
        private XRLabel xrLabel19;
        private GroupFooterBand GroupFooterHoldingDesc;
        private XRTable xrTable10;
        private XRTableRow xrTableRow20;
        private XRTableCell xrTableCell42;
        private XRTableRow xrTableRow19;
        private XRTableCell xrTableCell41;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell5;
        private XRTableCell lblMrkdate;
        private XRTableCell xrTableCell28;
        private XRTableRow xrTableRow14;
        private XRTableCell xrTableCell35;
        private XRTableRow xrTableRow15;
        private XRTableCell xrTableCell27;
        private XRTableRow xrTableRow16;
        private XRTableCell xrHoldReportnote1;
        private XRTableRow xrTableRow18;
        private XRTableCell xrTableCell40;
        /// <summary>
        /// Ledger balance cell; it is bound to nBal only when pnLedgerAmt is 1.
        /// </summary>
        private XRTableCell xrLedgerBal;
        private XRTable xrTable9;
        private XRTableRow xrTableRow21;
        private XRTableCell lblcHoldingGrAllHead;
        private XRTableCell nHoldingGrAllQtyTotal;
        private XRTableCell xrTableCell25;
        private XRTableCell nHoldingGrAllVALTotal;
        /// <summary>
        /// Client group header whose group fields Sort rebuilds for the chosen order.
        /// </summary>
        private GroupHeaderBand GroupHeader2;
        private XRTable xrTable30;
        private XRTableRow xrTableRow23;
        private XRTableCell xrTableCell43;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell39;
        private XRTableRow xrTableRow104;
        private XRTableCell xrTableCell272;
        private XRLabel xrLabel8;
        private XRLine xrLine7;
        private GroupHeaderBand GroupHeader3;
        private XRTable xrTable3;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell52;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell53;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell54;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell55;
        private XRTableRow xrTableRow22;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell44;
        private XRTableCell xrTableCell32;
        private XRTableCell xrCustomerCategory;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell57;
        private XRTableRow xrTableRow12;
        private XRTableCell lblBranch;
        private XRTableCell TxtBranch;
        private XRTableCell lblFamily;
        private XRTableCell TxtFamily;
        private GroupHeaderBand GroupHeader4;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell29;
        private GroupFooterBand GroupFooter1;
        private XRTable xrTable6;
        private XRTableRow xrTableRow4;
        private XRTableCell lblcHoldingGrHead;
        private XRTableCell nHoldingGrQtyTotal;
        private XRTableCell xrTableCell11;
        private XRTableCell TxtGrpVal;
        private GroupHeaderBand GroupHeader1;
        private XRTable xrTable7;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private FormattingRule formattingRule1;
        private XRControlStyle ReportHeaderStyle;
        private XRControlStyle PageHeaderLable;
        private XRControlStyle PageHeaderData;
        private XRControlStyle GroupHeaderLableStyle;
        private XRControlStyle GroupHeaderDataStyle;
        private XRControlStyle DetailHeaderFooterStyle;
        private XRControlStyle DetailHeader2;
        private XRControlStyle ReportFooterStyle;
        private XRControlStyle evenStyle;
        private XRControlStyle oddStyle;
        private CalculatedField calcField;
        /// <summary>
        /// Report parameters are read by name in CreateDocument and Sort, so the caller must set
        /// them before the document is created.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter pdHoldingDate;
        private DevExpress.XtraReports.Parameters.Parameter pdMarketDate;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyName;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr1;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr2;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr3;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyCitystatepin;
        private DevExpress.XtraReports.Parameters.Parameter pnLedgerAmt;
        private DevExpress.XtraReports.Parameters.Parameter pnClientList;
        private DevExpress.XtraReports.Parameters.Parameter pbPageEject;
        private DevExpress.XtraReports.Parameters.Parameter pnShowrate;
        private DevExpress.XtraReports.Parameters.Parameter pcTelFax;
        private DevExpress.XtraReports.Parameters.Parameter pnSortorder;
        private DevExpress.XtraReports.Parameters.Parameter pcPreprinted;
        private DevExpress.XtraReports.Parameters.Parameter pnPreprintedLine;
        private DevExpress.XtraReports.Parameters.Parameter FileName;
        private DevExpress.XtraReports.Parameters.Parameter NotesFileName;
        private DevExpress.XtraReports.Parameters.Parameter PrintBranchName;
        private DevExpress.XtraReports.Parameters.Parameter PrintFamilyName;
        private DevExpress.XtraReports.Parameters.Parameter pcStRegNo;
        private DevExpress.XtraReports.Parameters.Parameter pcStRegDate;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanytelfaxmail;
        private DevExpress.XtraReports.Parameters.Parameter DualPrinting;
        private DevExpress.XtraReports.Parameters.Parameter ReportPDFPassword;
        private DevExpress.XtraReports.Parameters.Parameter pbRundate;
        private DevExpress.XtraReports.Parameters.Parameter EmailParam;
        private DevExpress.XtraReports.Parameters.Parameter pcHeadLine;
        private DevExpress.XtraReports.Parameters.Parameter pcReportNotes;
        private DevExpress.XtraReports.Parameters.Parameter QueryParameters;
        private DevExpress.XtraReports.Parameters.Parameter FilePath;
        private DevExpress.XtraReports.Parameters.Parameter pReportOutput;
        private DevExpress.XtraReports.Parameters.Parameter pISCLIENTWISEPDF;

        /// <summary>
        /// Builds only the designed layout; mLogo stays null and mfilepath empty.
        /// </summary>
        public RptMobileClientHolding()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Keeps the logo stream and path for use when the document is created.
        /// </summary>
        public RptMobileClientHolding(MemoryStream vLogo, string lcfilepath)
        {
            InitializeComponent();
            mLogo = vLogo;
            mfilepath = lcfilepath;
        }
        public override void CreateDocument(bool buildPagesInBackground)
        {
            try
            {
                // The as cast yields null if QueryParameters holds anything other than a
                // HoldingSC.
                mHoldingSC = Parameters["QueryParameters"].Value as HoldingSC;
                mXtraReport = this;
                // Set only on the first call, so a later call keeps the original list even after
                // the per-client PDF path has swapped DataSource.
                if (_HoldingListDatasource == null)
                    _HoldingListDatasource = DataSource as List<ReportHoldingSC>;
                lblnLogo.Image = Image.FromStream(mLogo);
                // Routes the BOID cell's BeforePrint and PrintOnPage events to this class's
                // handlers.
                xrBOIDCell.BeforePrint -= new BeforePrintEventHandler(xrBOIDCell_BeforePrint);
                xrBOIDCell.BeforePrint += new BeforePrintEventHandler(xrBOIDCell_BeforePrint);
                xrBOIDCell.PrintOnPage -= new PrintOnPageEventHandler(xrBOIDCell_PrintOnPage);
                xrBOIDCell.PrintOnPage += new PrintOnPageEventHandler(xrBOIDCell_PrintOnPage);
                // Only the exact value "N" means plain paper with the logo; any other value,
                // including null (Convert.ToString gives an empty string), takes the preprinted
                // branch.
                if (Convert.ToString(Parameters["pcPreprinted"].Value) == "N")
                {
                    // START - Logo  As Header //
                    lblnLogo.Image = Image.FromStream(mLogo);
                    // END - Logo  As Header //
                }
                else
                {
                    // START - Preprinted //
                    pcCompanyAddr1.Value = string.Empty;
                    // Blanks the company name, address, registration and contact parameters so
                    // nothing prints over the letterhead already on the stationery.
                    pcCompanyAddr2.Value = string.Empty;
                    pcCompanyAddr3.Value = string.Empty;
                    pcCompanyCitystatepin.Value = string.Empty;
                    pcCompanyName.Value = string.Empty;
                    pcStRegDate.Value = string.Empty;
                    pcStRegNo.Value = string.Empty;
                    pcCompanytelfaxmail.Value = string.Empty;
                    pcTelFax.Value = string.Empty;
                    // Hides the rule drawn under the printed company header.
                    xrLine2.Visible = false;
                    lblnLogo.ImageUrl = null;
                    lblnLogo.Image = null;
                    // pnPreprintedLine sets the top margin height to leave room for the printed
                    // letterhead; for example 150 makes the margin 150 report units high, while 0,
                    // a negative value or null (Convert.ToInt32 gives 0) keeps the designed
                    // height.
                    if (Convert.ToInt32(Parameters["pnPreprintedLine"].Value) > 0)
                        TopMargin.HeightF = Convert.ToInt32(Parameters["pnPreprintedLine"].Value);
                    // END - Preprinted //
                }

                // A false or null pbRundate (Convert.ToBoolean of null is false) clears both
                // run-date captions and hides their page-info controls.
                if (!Convert.ToBoolean(Parameters["pbRundate"].Value))
                {
                    xrlblRundate.Text = string.Empty;
                    xrPagerundate.Visible = false;
                    xrLabel3.Text = string.Empty;
                    xrPageInfo2.Visible = false;
                }

                // With the format "{0:#.00}", a balance of 1234.5 prints as "1234.50" and 0.5
                // prints as ".50", because # drops a leading zero; any value other than 1 leaves
                // the cell unbound.
                if (Convert.ToInt32(Parameters["pnLedgerAmt"].Value) == 1 && xrLedgerBal.DataBindings["Text"] == null)
                    xrLedgerBal.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "nBal", "{0:#.00}") });

                // The "N" check calls ToString on the value, so this parameter must not be null.
                if (Parameters["PrintBranchName"].Value.ToString() == "N")
                {
                    lblBranch.Visible = false;
                    TxtBranch.Visible = false;
                }

                if (Parameters["PrintFamilyName"].Value.ToString() == "N")
                {
                    lblFamily.Visible = false;
                    TxtFamily.Visible = false;
                }

                // Grouping is set before any export so every output uses the chosen order.
                Sort(Convert.ToInt32(Parameters["pnSortorder"].Value));

                // The output checks compare exact, case-sensitive strings; a value that matches
                // none of them exports and builds nothing.
                if (Parameters["pReportOutput"].Value.ToString() == "XLS")
                {
                    // For example FilePath "C:\Out" and FileName "Hold" give "C:\Out\Hold.xls".
                    string lcFile = string.Format("{0}\\{1}.xls", FilePath.Value, FileName.Value);
                    ExportToXls(lcFile);
                }
                //PDF Part
                if (Parameters["pReportOutput"].Value.ToString() == "PDF")
                {
                    #region PDFPart
                    // A false pISCLIENTWISEPDF writes all clients into one PDF named after
                    // FileName.
                    if (!Convert.ToBoolean(Parameters["pISCLIENTWISEPDF"].Value))
                    {
                        string lcFile = string.Format("{0}\\{1}.pdf", FilePath.Value, FileName.Value);
                        ExportToPdf(lcFile);
                    }
                    else
                    {
                        // Splits the list saved on the first call, not the current DataSource,
                        // which an earlier per-client run may have left on one client's rows.
                        _HoldingList = _HoldingListDatasource;
                        string lcFolderPath = Convert.ToString(Parameters["FilePath"].Value);
                        string lcmergepath = Convert.ToString(FileName.Value);
                        // Keeps one row per BOID in INDEX order; GroupBy keeps the order of first
                        // appearance, so rows with INDEX 1 for A, 2 for B and 3 for A yield client
                        // A and then client B.
                        List<ReportHoldingSC> lstResult = _HoldingList.OrderBy(p1 => p1.INDEX).GroupBy(p => p.CCLIENTBOID).Select(t => t.First()).ToList();
                        foreach (ReportHoldingSC item in lstResult)
                        {
                            // Takes every row of this client from the full list; the count is at
                            // least one because item came from that same list.
                            List<ReportHoldingSC> lstClientResult = _HoldingList.Where(p1 => p1.CCLIENTBOID == item.CCLIENTBOID).ToList();
                            if (lstClientResult != null && lstClientResult.Count > 0)
                            {
                                // Swapping DataSource makes the next export build only this
                                // client's pages; after the loop the full list is put back.
                                DataSource = lstClientResult;
                                // For example BOID 1201 in folder "C:\Out" gives
                                // "C:\Out\1201H.pdf".
                                string file = string.Format("{0}\\{1}H.pdf", lcFolderPath, item.CCLIENTBOID);
                                ExportToPdf(file);
                                // Hands the client file, the FileName value and the folder, with a
                                // trailing backslash, to WriteFileForDigital.
                                WriteFileForDigital(file, lcmergepath, lcFolderPath + "\\", null);
                                // Drops this client's pages so the next client's export starts
                                // from an empty document.
                                Pages.Clear();
                            }
                        }
                        DataSource = _HoldingList;
                    }
                    #endregion
                }
                else if (Parameters["pReportOutput"].Value.ToString() == "Digital")
                    CreateDigitalFile();
                else if (Parameters["pReportOutput"].Value.ToString() == "Email")
                {
                    // Builds pages synchronously, so they are complete when this method returns to
                    // the caller that sends the mail.
                    base.CreateDocument(false);
                }
                if (Parameters["pReportOutput"].Value.ToString() == "Preview")
                {
                    // Preview alone passes on the caller's choice of building pages in the
                    // background.
                    base.CreateDocument(buildPagesInBackground);
                }
            }
            catch (CustomException ex)
            {
                // Only CustomException is caught and rewrapped; other exceptions pass up
                // unchanged.
                throw new CustomException(ex);
            }
        }

        #region Sorting
        /// <summary>
        /// Sets which rate columns show and rebuilds the client group's fields; codes 0 to 7 pick
        /// an order, and any other code groups by BOID alone, like 0.
        /// </summary>
        private void Sort(Int32 vSortOrder)
        {
            // Visibility is reset to shown on every call, so only the rate check below can change
            // the layout.
            xrTableCell30.Visible = true; xrTableCell29.Visible = true;
            xrTableCell8.Visible = true; xrTableCell3.Visible = true;
            nHoldingGrAllVALTotal.Visible = true;
            xrTableCell25.Visible = true;
            // A pnShowrate of 0 blanks the rate headers with a space and widens the quantity cells
            // and totals to 750 so they fill the freed width.
            if (Convert.ToInt32(Parameters["pnShowrate"].Value) == 0)
            {
                xrTableCell30.Text = " "; xrTableCell29.Text = " ";
                xrTableCell13.WidthF = 750f;
                xrTableCell7.WidthF = 750f;
                nHoldingGrQtyTotal.WidthF = 750f;
                nHoldingGrAllQtyTotal.WidthF = 750f;
            }

            switch (vSortOrder)
            {
                case 0:      //BOID

                    // Clearing first stops fields from an earlier call from piling up; BOID is
                    // always the last field, so one client's rows never split across groups.
                    GroupHeader2.GroupFields.Clear();
                    GroupField StkGrField = new GroupField("CCLIENTBOID");
                    GroupHeader2.GroupFields.Add(StkGrField);

                    break;
                case 1:         //CLIENT NAME, BOID

                    // Groups by client name first, so clients come out in name order, with BOID
                    // separating two clients who share a name.
                    GroupHeader2.GroupFields.Clear();
                    StkGrField = new GroupField("CCLIENTNAME");
                    GroupHeader2.GroupFields.Add(StkGrField);
                    GroupField ClGrField = new GroupField("CCLIENTBOID");
                    GroupHeader2.GroupFields.Add(ClGrField);

                    break;
                case 2:         //BRANCHNAME, BOID

                    // Groups by branch name, then by BOID within each branch.
                    GroupHeader2.GroupFields.Clear();
                    StkGrField = new GroupField("CBRANCHNAME");
                    GroupHeader2.GroupFields.Add(StkGrField);
                    ClGrField = new GroupField("CCLIENTBOID");
                    GroupHeader2.GroupFields.Add(ClGrField);

                    break;
                case 3:         //BRANCHNAME, CLIENTNAME, BOID
                    // For example, rows for branch North, client Ravi, BOID 1201 fall under North,
                    // then Ravi, then 1201.
                    GroupHeader2.GroupFields.Clear();
                    StkGrField = new GroupField("CBRANCHNAME");
                    GroupHeader2.GroupFields.Add(StkGrField);
                    ClGrField = new GroupField("CCLIENTNAME");
                    GroupHeader2.GroupFields.Add(ClGrField);
                    ClGrField = new GroupField("CCLIENTBOID");
                    GroupHeader2.GroupFields.Add(ClGrField);

                    break;
                case 4:          //ZipCode-Boid

                    // Groups by the client's pin code, then by BOID.
                    GroupHeader2.GroupFields.Clear();
                    StkGrField = new GroupField("CCLIENTPINCODE");
                    GroupHeader2.GroupFields.Add(StkGrField);
                    ClGrField = new GroupField("CCLIENTBOID");
                    GroupHeader2.GroupFields.Add(ClGrField);

                    break;

                case 5:       //Zipcode-ClientName-Boid

                    // Pin code, then client name, then BOID.
                    GroupHeader2.GroupFields.Clear();
                    StkGrField = new GroupField("CCLIENTPINCODE");
                    GroupHeader2.GroupFields.Add(StkGrField);
                    ClGrField = new GroupField("CCLIENTNAME");
                    GroupHeader2.GroupFields.Add(ClGrField);
                    ClGrField = new GroupField("CCLIENTBOID");
                    GroupHeader2.GroupFields.Add(ClGrField);

                    break;
                case 6:     //Zipcode-BranchName-Boid

                    // Pin code, then branch name, then BOID.
                    GroupHeader2.GroupFields.Clear();
                    StkGrField = new GroupField("CCLIENTPINCODE");
                    GroupHeader2.GroupFields.Add(StkGrField);
                    ClGrField = new GroupField("CBRANCHNAME");
                    GroupHeader2.GroupFields.Add(ClGrField);
                    ClGrField = new GroupField("CCLIENTBOID");
                    GroupHeader2.GroupFields.Add(ClGrField);
                    break;

                case 7:     //Zipcode-BranchName-Clientname-Boid

                    // Pin code, then branch name, then client name, then BOID; this is the deepest
                    // grouping offered.
                    GroupHeader2.GroupFields.Clear();
                    StkGrField = new GroupField("CCLIENTPINCODE");
                    GroupHeader2.GroupFields.Add(StkGrField);
                    ClGrField = new GroupField("CBRANCHNAME");
                    GroupHeader2.GroupFields.Add(ClGrField);
                    ClGrField = new GroupField("CCLIENTNAME");
                    GroupHeader2.GroupFields.Add(ClGrField);
                    ClGrField = new GroupField("CCLIENTBOID");
                    GroupHeader2.GroupFields.Add(ClGrField);
                    break;

                default:

                    // Same grouping as code 0, so an unknown code still prints one group per
                    // client.
                    GroupHeader2.GroupFields.Clear();
                    ClGrField = new GroupField("CCLIENTBOID");
                    GroupHeader2.GroupFields.Add(ClGrField);
                    break;
            }
        }
        #endregion
    }
}
