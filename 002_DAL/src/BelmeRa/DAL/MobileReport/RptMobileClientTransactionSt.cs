/*
 * Configures a grouped transaction report from its parameters and sends it to preview, Excel, PDF
 * or a per-client signing batch. CreateDocument reads the caller-set parameters, adjusts header,
 * footer and bindings, then either exports directly or hands off to CreateDigitalFile. Per-client
 * output splits the full row list by CCLIENTBOID, swaps the report's DataSource to each subset,
 * exports it and clears the rendered pages before the next client. CreateDigitalFile also appends
 * one tilde-separated line per client to a timestamped index file through WriteFileForDigital and
 * getLogFileName. The logo stream must come through the two-argument constructor before
 * CreateDocument runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;

namespace BelmeRa.DAL.MobileReport
{
    public class RptMobileClientTransactionSt : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Set to this report in CreateDocument; nothing else in this class reads it.
        /// </summary>
        DevExpress.XtraReports.UI.XtraReport mXtraReport = null;
        /// <summary>
        /// Query settings taken from the QueryParameters parameter at the start of CreateDocument;
        /// its REPORTOUTPUTTYPE picks between preview, template preview and the signing batch, and
        /// it is handed on as the data source to CreateDigitalSignature.
        /// </summary>
        TransactionSC mTransactionSC = null;
        /// <summary>
        /// Full row list captured from DataSource before per-client splitting, so every client's
        /// subset is filtered from the original rows and not from the subset the report currently
        /// holds.
        /// </summary>
        private List<ReportTranSC> _TransactionList;
        private UserSC CurrUserObj { get; set; }
        DevExpress.XtraReports.UI.DetailBand Detail;
        DevExpress.XtraReports.UI.XRTable xrTable6;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        DevExpress.XtraReports.UI.XRLabel xrLabel1;
        DevExpress.XtraReports.UI.XRLine xrLine2;
        DevExpress.XtraReports.UI.XRPictureBox lblnLogo;
        DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// Logo image stream; CreateDocument rebuilds the picture from it each run, so it must
        /// still be readable then.
        /// </summary>
        MemoryStream mLogo = null;

        DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;

        DevExpress.XtraReports.UI.XRTable xrTable3;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell53;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow10;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell46;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell54;

        DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell55;

        DevExpress.XtraReports.UI.XRTableRow xrTableRow22;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell36;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell44;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell71;
        DevExpress.XtraReports.UI.XRTableCell xrClientCategory;

        DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell57;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow12;
        DevExpress.XtraReports.UI.XRTableCell lblBranch;
        DevExpress.XtraReports.UI.XRTableCell TxtBranch;
        DevExpress.XtraReports.UI.XRTableCell lblFamily;
        DevExpress.XtraReports.UI.XRTableCell TxtFamily;





        DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        DevExpress.XtraReports.UI.XRTable xrTable12;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow19;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell50;
        DevExpress.XtraReports.UI.XRTable xrTable9;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow15;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        DevExpress.XtraReports.UI.XRLine xrLine1;
        DevExpress.XtraReports.UI.XRTable xrTable11;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow23;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell63;


        DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        DevExpress.XtraReports.UI.XRTable xrTable5;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow24;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell64;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell65;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell43;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell68;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell24;


        DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader5;
        DevExpress.XtraReports.UI.XRTable xrTable1;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell1;





        DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader6;
        DevExpress.XtraReports.UI.XRTable xrTable7;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow11;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell17;

        DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        DevExpress.XtraReports.UI.XRTable xrTable8;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell28;

        DevExpress.XtraReports.UI.GroupFooterBand GroupFooter3;
        DevExpress.XtraReports.UI.XRTable xrTable10;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow25;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow26;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow16;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell59;
        /// <summary>
        /// Hidden cell that only gets a binding to nbal when pnLedgerBal is 1; its formatted text
        /// is what the payable note reads.
        /// </summary>
        DevExpress.XtraReports.UI.XRTableCell nLedgerAmt;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow17;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell60;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow18;
        DevExpress.XtraReports.UI.XRTableCell xrHoldReportnote1;

        DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        DevExpress.XtraReports.UI.XRLabel xrLabel19;
        DevExpress.XtraReports.UI.XRPageInfo xrPagerundate;
        DevExpress.XtraReports.UI.XRLabel xrLabel3;
        DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        DevExpress.XtraReports.UI.XRLabel xrlblRundate;
        DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;



        DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        DevExpress.XtraReports.UI.XRTable xrTable4;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow14;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell35;

        DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader4;
        DevExpress.XtraReports.UI.XRTable xrTable2;
        DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell29;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        DevExpress.XtraReports.UI.XRControlStyle AlternetRow;
        DevExpress.XtraReports.UI.XRControlStyle xrControlStyle2;
        DevExpress.XtraReports.UI.XRControlStyle GroupHeader;
        DevExpress.XtraReports.UI.XRControlStyle EvenRow;
        DevExpress.XtraReports.UI.XRControlStyle DescriptionDetails;
        DevExpress.XtraReports.UI.XRControlStyle DescriptionHeader;
        DevExpress.XtraReports.UI.XRControlStyle FooterStyle;
        DevExpress.XtraReports.UI.XRControlStyle HeaderStyle;
        /// <summary>
        /// These parameters are filled by the caller; CreateDocument compares text flags with "N"
        /// and the output parameter with "XLS" or "PDF", and converts numeric ones with
        /// Convert.ToInt32.
        /// </summary>
        DevExpress.XtraReports.Parameters.Parameter pcCompanyName;
        DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr1;
        DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr2;
        DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr3;
        DevExpress.XtraReports.Parameters.Parameter pcCompanyCitystatepin;
        DevExpress.XtraReports.Parameters.Parameter pcFromDate;
        DevExpress.XtraReports.Parameters.Parameter pcToDate;
        DevExpress.XtraReports.Parameters.Parameter pbRundate;
        DevExpress.XtraReports.Parameters.Parameter pbRuntime;
        DevExpress.XtraReports.Parameters.Parameter pbPageBreak;
        DevExpress.XtraReports.Parameters.Parameter pcTranZeroPrint;
        DevExpress.XtraReports.Parameters.Parameter pnClientList;
        DevExpress.XtraReports.Parameters.Parameter pnLedgerBal;
        DevExpress.XtraReports.Parameters.Parameter pcPreprinted;
        DevExpress.XtraReports.Parameters.Parameter pnPreprintedLine;
        DevExpress.XtraReports.Parameters.Parameter FileName;
        DevExpress.XtraReports.Parameters.Parameter NotesFileName;
        DevExpress.XtraReports.Parameters.Parameter PrintBranchName;
        DevExpress.XtraReports.Parameters.Parameter PrintFamilyName;
        DevExpress.XtraReports.Parameters.Parameter pcCompanytelfaxmail;
        DevExpress.XtraReports.Parameters.Parameter pcStRegNo;
        DevExpress.XtraReports.Parameters.Parameter pcStRegDate;
        /// <summary>
        /// Read as an integer mode in CreateDigitalFile: 1 uses the client BO id as open password,
        /// 2 exports without options, 3 uses CITPANNUMBERORIGINAL, and 0 or any other value sets no
        /// password.
        /// </summary>
        DevExpress.XtraReports.Parameters.Parameter ReportPDFPassword;
        DevExpress.XtraReports.Parameters.Parameter EmailParam;
        DevExpress.XtraReports.Parameters.Parameter FilePath;
        DevExpress.XtraReports.Parameters.Parameter QueryParameters;
        DevExpress.XtraReports.Parameters.Parameter pcReportNotes;
        DevExpress.XtraReports.Parameters.Parameter ReportName;
        DevExpress.XtraReports.Parameters.Parameter pReportOutput;
        /// <summary>
        /// When true, PDF output writes one file per client instead of a single file.
        /// </summary>
        DevExpress.XtraReports.Parameters.Parameter pISCLIENTWISEPDF;
        /// <summary>
        /// Folder given to the two-argument constructor; CreateDigitalFile writes paths under it
        /// into the index file, while the PDFs themselves go to the FilePath parameter.
        /// </summary>
        string mfilepath = String.Empty;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves mLogo null, so a document built from this instance has no logo.
        /// </summary>
        public RptMobileClientTransactionSt()
        {
            InitializeComponent();
        }

        /// <param name="vLogo"></param>
        /// <param name="lcfilepath"></param>
        public RptMobileClientTransactionSt(MemoryStream vLogo, string lcfilepath)
        {
            InitializeComponent();
            // Kept so CreateDocument can rebuild the logo image on each run.
            mLogo = vLogo;
            LoadLogo();
            mfilepath = lcfilepath;
        }

        /// <summary>
        /// Loads the logo image from the start of mLogo, as the caller hands the stream over after
        /// writing the bytes; a firm without a logo leaves the image unset.
        /// </summary>
        private void LoadLogo()
        {
            if (mLogo != null)
            {
                mLogo.Position = 0;
                lblnLogo.Image = System.Drawing.Image.FromStream(mLogo);
            }
        }

        /// <param name="buildPagesInBackground"></param>
        public override void CreateDocument(bool buildPagesInBackground)
        {
            // Applies the parameter-driven layout changes first, then chooses the output path. All
            // exceptions, including those rethrown by CreateDigitalFile, pass through the catch
            // blocks below to the caller.
            try
            {
                mTransactionSC = Parameters["QueryParameters"].Value as TransactionSC;
                mXtraReport = this;
                LoadLogo();

                // "N" means a plain sheet that gets the logo; any other value means preprinted
                // stationery, so company text, the rule line and the logo are blanked.
                if (Convert.ToString(Parameters["pcPreprinted"].Value) == "N")
                {
                    LoadLogo();
                }
                else
                {
                    pcCompanyAddr1.Value = string.Empty;
                    pcCompanyAddr2.Value = string.Empty;
                    pcCompanyAddr3.Value = string.Empty;
                    pcCompanyCitystatepin.Value = string.Empty;
                    pcCompanyName.Value = string.Empty;

                    pcStRegDate.Value = string.Empty;
                    pcStRegNo.Value = string.Empty;
                    pcCompanytelfaxmail.Value = string.Empty;

                    this.xrLine2.Visible = false;
                    this.lblnLogo.ImageUrl = null;

                    // On preprinted paper the top margin is pushed down to the given height, for
                    // example 150 to clear a printed letterhead; zero or negative values keep the
                    // designed 84.375.
                    if (Convert.ToInt32(Parameters["pnPreprintedLine"].Value) > 0) this.TopMargin.HeightF = Convert.ToInt32(Parameters["pnPreprintedLine"].Value);

                }
                // Hiding only the labels and date/time controls; the page-number pair stays.
                if (!Convert.ToBoolean(Parameters["pbRundate"].Value))
                {
                    this.xrlblRundate.Text = string.Empty;
                    this.xrPagerundate.Visible = false;

                    this.xrLabel3.Text = string.Empty;
                    this.xrPageInfo2.Visible = false;
                }

                // Format sections are positive;negative;zero. With "N" a zero balance prints a
                // blank (12.5 becomes "12.500", -3 becomes "-3.000", 0 becomes " "); otherwise
                // zero prints "0.00".
                if (Convert.ToString(Parameters["pcTranZeroPrint"].Value) == "N")
                {
                    xrTableCell8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBALQTY", "{0:0.000;-0.000; }") });
                    xrTableCell28.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBALQTY", "{0:0.000;-0.000; }") });
                }
                else
                {
                    xrTableCell8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBALQTY", "{0:0.000;-0.000;0.00}") });
                    xrTableCell28.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBALQTY", "{0:0.000;-0.000;0.00}") });
                }

                // "#.00" drops a leading zero: 1234.5 gives "1234.50" and 0.5 gives ".50".
                if (Convert.ToInt32(Parameters["pnLedgerBal"].Value) == 1)
                {
                    nLedgerAmt.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "nbal", "{0:#.00}") });
                }

                if (Parameters["PrintBranchName"].Value.ToString() == "N")
                {
                    lblBranch.Visible = false;
                    TxtBranch.Visible = false;
                }
                else
                {
                    lblBranch.Visible = true;
                    TxtBranch.Visible = true;
                }
                if (Parameters["PrintFamilyName"].Value.ToString() == "N")
                {
                    lblFamily.Visible = false;
                    TxtFamily.Visible = false;
                }
                else
                {
                    lblFamily.Visible = true;
                    TxtFamily.Visible = true;
                }

                // With both flags off the branch and family cells are emptied and suppressed as
                // well as hidden, so the row prints no text.
                if (Parameters["PrintBranchName"].Value.ToString() == "N" && Parameters["PrintFamilyName"].Value.ToString() == "N")
                {
                    lblBranch.Text = null;
                    TxtBranch.Text = null;
                    lblBranch.ProcessNullValues = ValueSuppressType.Suppress;
                    TxtBranch.ProcessNullValues = ValueSuppressType.Suppress;
                    lblFamily.Text = null;
                    TxtFamily.Text = null;
                    lblFamily.ProcessNullValues = ValueSuppressType.Suppress;
                    TxtFamily.ProcessNullValues = ValueSuppressType.Suppress;
                }

                // The output checks are not exclusive: after an XLS export, control still reaches
                // the else-if chain below because that chain hangs off the PDF test.
                if (Parameters["pReportOutput"].Value.ToString() == "XLS")
                {
                    string filePath = string.Format(@"{0}\{1}.xls", FilePath.Value, FileName.Value);
                    base.ExportToXls(filePath);
                }
                if (Parameters["pReportOutput"].Value.ToString() == "PDF")
                {
                   
                        // Single PDF: the whole data source in one file named from FilePath and
                        // FileName.
                        if (Convert.ToBoolean(Parameters["pISCLIENTWISEPDF"].Value) == false)
                        {
                            string filePath = string.Format(@"{0}\{1}.pdf", FilePath.Value, FileName.Value);
                            base.ExportToPdf(filePath);
                    }
                        else
                        {
                        // Assumes the data source is a List of ReportTranSC; the per-client loop
                        // reads it directly.
                        _TransactionList = this.DataSource as List<ReportTranSC>;

                        var t_foldername = Convert.ToString(Parameters["FilePath"].Value);
                        var t_filename = Convert.ToString(FileName.Value);
                        // One representative row per client, ordered by INDEX: rows
                        // (1,A),(2,B),(3,A) give clients A then B.
                        List<ReportTranSC> distinctClientId = _TransactionList.OrderBy(p => p.INDEX).GroupBy(p => p.CCLIENTBOID)
                     .Select(t => t.First())
                     .ToList();

                        foreach (ReportTranSC item in distinctClientId)
                        {
                            List<ReportTranSC> _TransactionListByClient = _TransactionList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();

                            if (_TransactionListByClient != null && _TransactionListByClient.Count > 0)
                            {
                                // DataMember and DataSource are cleared before the subset is
                                // assigned so the report rebinds to this client's rows only.
                                this.DataMember = null;
                                this.DataSource = null;
                                this.DataSource = _TransactionListByClient;

                                // Each client's file is named from the BO id plus "H", so a client
                                // 123 produces 123H.pdf in the FilePath folder.
                                var vPdfPath = string.Format("{0}\\{1}H.pdf", t_foldername, item.CCLIENTBOID);
                                base.ExportToPdf(vPdfPath);
                                // Clears the rendered pages so the next client's export does not
                                // carry this client's pages.
                                base.Pages.Clear();
                            }
                        }
                    }

                }
                else if (mTransactionSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.PreviewAndDigitalSignatureGenerate)
                    CreateDigitalFile();
                else if (mTransactionSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.TemplatePreview)
                {
                    // Template preview always builds synchronously, ignoring
                    // buildPagesInBackground.
                    base.CreateDocument(false);
                }

                // Plain preview is the only case that honours the caller's background flag.
                if (mTransactionSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.Preview)
                    base.CreateDocument(buildPagesInBackground);




            }
            catch (BelmeRa.Model.CustomException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Produces one PDF per client in the FilePath folder and appends a matching line to a
        /// single DG index file; each line links the client's identity, email addresses and file so
        /// a later step can sign and mail it.
        /// </summary>
        private void CreateDigitalFile()
        {
            try
            {
                // Same grouping as the per-client PDF branch: one pass per distinct CCLIENTBOID in
                // INDEX order.
                _TransactionList = this.DataSource as List<ReportTranSC>;
                List<string> lstFileNames = new List<string>(); ;
                var t_foldername = Convert.ToString(Parameters["FilePath"].Value);
                List<ReportTranSC> distinctClientId = _TransactionList.OrderBy(p => p.INDEX).GroupBy(p => p.CCLIENTBOID)
                 .Select(t => t.First())
                 .ToList();

                // Index name from the current time, such as DG + day, month, two-digit year,
                // 12-hour clock and hundredths; getLogFileName later adds ".txt" because the name
                // has no dot.
                var vDpmFileName = string.Format("DG{0:ddMMyy_hhmmssff}", DateTime.Now);
                lstFileNames.Add(vDpmFileName + ".txt");

                foreach (ReportTranSC item in distinctClientId)
                {
                    List<ReportTranSC> _TransactionListByClient = _TransactionList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();

                    if (_TransactionListByClient != null && _TransactionListByClient.Count > 0)
                    {

                        string filename = string.Empty;

                        filename = string.Format("{0}", t_foldername);

                        var vPdfPath = string.Format("{0}\\{1}H.pdf", filename, item.CCLIENTBOID);
                        // Collapses doubled separators, so a folder ending in a backslash does not
                        // produce "folder\\123H.pdf".
                        vPdfPath = vPdfPath.Replace(@"\\", @"\");

                        lstFileNames.Add(string.Format("{0}H.{1}", item.CCLIENTBOID, "PDF".ToLowerInvariant()));

                        filename = string.Format("{0}\\{1}H.{2}", filename, item.CCLIENTBOID, "PDF".ToLowerInvariant());

                        // This is the report's own PDF options object, so a password set for one
                        // client stays until the next client overwrites it.
                        PdfExportOptions pdfExportOptions = this.ExportOptions.Pdf;
                        var vtempFolder = string.Format("{0}\\{1}H.{2}", mfilepath, item.CCLIENTBOID, Convert.ToString("PDF").ToLowerInvariant());

                        string vPassword = string.Empty;

                        // Mode 2 replaces the options with null, which makes
                        // CreateDigitalSignature use the plain ExportToPdf overload; in modes 1 and 3
                        // an empty BO id or PAN clears the password left by the previous client.
                        if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) != 0)
                        {
                            if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 1)
                                vPassword = item.CCLIENTBOID;
                            else if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 2)
                                pdfExportOptions = null;
                            else if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 3)
                                vPassword = item.CITPANNUMBERORIGINAL;


                            if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 1 || Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 3)
                                pdfExportOptions.PasswordSecurityOptions.OpenPassword = vPassword;
                        }

                        XtraReport reportSC = this;
                        // Exports this client's rows to vPdfPath and clears the pages before the
                        // next client.
                        CreateDigitalSignature(reportSC, vPdfPath, "PDF", pdfExportOptions, _TransactionListByClient);

                        var vDpmFileContent = string.Empty;

                        // The index line is assembled in four steps into one tilde-separated
                        // record of quoted fields: firm, year and BO id; client name, a fixed type
                        // code and today's date; the path under mfilepath, CFILENAME and CC
                        // address; then BCC, original email, PAN and branch code.
                        vDpmFileContent = String.Format("\"{0}\"~\"{1}\"~\"{2}\"~",
                            Convert.ToString(item.NFIRMNUMBER).Trim(),
                            item.CFINANCIALYEAR,
                            item.CCLIENTBOID);

                        vDpmFileContent = String.Format("{0}\"{1}\"~\"CL-TrnStmt\"~\"{2}\"~\" \"~\" \"~ ~",
                            vDpmFileContent,
                            item.CCLIENTNAME.Trim(),
                            DateTime.Now.ToString("dd/MM/yyyy"));

                        vDpmFileContent = String.Format("{0}\"{1}\"~\"{2}\"~\" \"~\"{3}\"~",
                            vDpmFileContent,
                            vtempFolder,
                            item.CFILENAME,
                            item.CEMAILADDRESSCC.Trim());

                        vDpmFileContent = String.Format("{0}\"{1}\"~\"{2}\"~1~\"{3}\"~\"{4}\"",
                            vDpmFileContent,
                            item.CEMAILADDRESSBCC.Trim(),
                            item.CEMAILADDRESSORIGINAL.Trim(),
                            item.CITPANNUMBERORIGINAL,
                            item.CBRANCHCODE);

                        // Appends to the same DG file for every client; a write failure returns
                        // false here and the loop carries on.
                        WriteFileForDigital(vDpmFileContent, vDpmFileName, t_foldername + "\\", null);
                    }
                }
            }

            catch (Exception ex)
            {
                // Rethrows only the message, which CreateDocument passes on to its caller.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Rebinds the given report to vDataSource and exports it in the requested format; only
        /// "PDF" and "HTML" produce a file, any other value just rebinds and clears pages.
        /// </summary>
        public static void CreateDigitalSignature(XtraReport report, string FileName, string Reportoutput, PdfExportOptions vPdfExportOptions, object vDataSource)
        {
            report.DataSource = null;
            report.DataSource = vDataSource;

            switch (Reportoutput)
            {
                case "PDF":
                    {
                        // Null options select the overload without options, which is how the
                        // no-password mode is carried.
                        if (vPdfExportOptions != null)
                            report.ExportToPdf(FileName, vPdfExportOptions);
                        else
                            report.ExportToPdf(FileName);
                        break;
                    }
                // HTML output embeds images in the page instead of writing them as separate files.
                case "HTML":
                    {
                        HtmlExportOptions options = new HtmlExportOptions();
                        options.EmbedImagesInHTML = true;
                        HtmlExportOptions HTMLExportOptions = options;
                        report.ExportToHtml(FileName, HTMLExportOptions);
                        break;
                    }
            }
            // Clearing pages after export keeps a reused report from stacking the next run's pages
            // on this one.
            report.Pages.Clear();


        }
        /// <summary>
        /// Appends content as one line to the file chosen by getLogFileName, creating it if needed;
        /// returns true on success and false on any failure instead of throwing.
        /// </summary>
        public static bool WriteFileForDigital(string content, string filename, string FilePath, string baseDirectory = null)
        {
            string retFilePath = FilePath;
            bool retValue = false;
            try
            {
                // FilePath must already end with a separator, because getLogFileName joins folder
                // and name without one.
                retFilePath = getLogFileName(FilePath, filename);


                // Opened in append mode so each client adds a line to the batch index.
                using (StreamWriter outputFile = new StreamWriter(retFilePath, true))
                {
                    outputFile.WriteLine(content);
                    outputFile.Flush();
                    outputFile.Close();
                }
                retValue = true;
            }
            catch (Exception)
            {
                retValue = false;
            }
            return retValue;
        }
        /// <summary>
        /// Builds folder plus file name and makes sure the file exists. A name with exactly one dot
        /// whose extension starts with "LD" in any case is used as given ("x.ld1" stays "x.ld1");
        /// every other name gets ".txt" appended ("DG010124" becomes "DG010124.txt").
        /// </summary>
        public static string getLogFileName(string DirectoryPath, string filename)
        {
            try
            {
                string[] part = filename.Split('.');
                string filepath = string.Empty;
                if (part.Length == 2 && part[1].Substring(0, 2).ToUpper() == "LD")
                    filepath = string.Format("{0}{1}", DirectoryPath, filename);
                else
                    filepath = string.Format("{0}{1}.txt", DirectoryPath, filename);

                // Creates an empty file up front so later appends find it in place.
                if (!System.IO.File.Exists(filepath))
                {
                    FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    fs.Close();
                }
                return filepath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Only acts when pnLedgerBal is 1: a non-blank amount shows the two-line payable note in
        /// xrTableCell27 and xrTableCell42, and a blank amount hides both; other modes leave the
        /// cells as designed.
        /// </summary>
        private void xrTableCell27_BeforePrint(object sender, CancelEventArgs e)
        {
            if (Convert.ToInt32(Parameters["pnLedgerBal"].Value) == 1)
            {
                // nLedgerAmt already holds the formatted nbal text, so the note quotes it as
                // printed, for example "1234.50".
                if (!String.IsNullOrWhiteSpace(nLedgerAmt.Text))
                {
                    xrTableCell27.Text = string.Format("It has been observed from our records that an amount of Rs. {0} is payable by you towards the depository", nLedgerAmt.Text);
                    xrTableCell42.Text = "services provided by us. You are requested to settle the said amount within 30 days.";
                    xrTableCell27.Visible = true;
                    xrTableCell42.Visible = true;
                }
                else
                {
                    xrTableCell27.Visible = false;
                    xrTableCell42.Visible = false;
                }
            }
        }

        /// <summary>
        /// Releases the component container, then lets the base report dispose its bands and
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Group levels nest from outer to inner: level 5 starts each client on a new page with the
        /// company header, 4 repeats name and period on every page, 3 shows client details, 2 the
        /// column headings, 1 the ISIN, and 0 the holding type. Levels 5 to 2 all group on
        /// cclientboid. The group footers at the matching levels give per-type running totals, the
        /// ISIN balance line and the closing notes.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable6 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell33 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell40 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            pcCompanyName = new DevExpress.XtraReports.Parameters.Parameter();
            xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            lblnLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell37 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell20 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell21 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell45 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell53 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell22 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell23 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell46 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell54 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell18 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell19 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell47 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell55 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow22 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell36 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell44 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell71 = new DevExpress.XtraReports.UI.XRTableCell();
            xrClientCategory = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell34 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell26 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell49 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell57 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow12 = new DevExpress.XtraReports.UI.XRTableRow();
            lblBranch = new DevExpress.XtraReports.UI.XRTableCell();
            TxtBranch = new DevExpress.XtraReports.UI.XRTableCell();
            lblFamily = new DevExpress.XtraReports.UI.XRTableCell();
            TxtFamily = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable12 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow19 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell50 = new DevExpress.XtraReports.UI.XRTableCell();
            ReportName = new DevExpress.XtraReports.Parameters.Parameter();
            xrTable9 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow15 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell38 = new DevExpress.XtraReports.UI.XRTableCell();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            xrTable11 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell25 = new DevExpress.XtraReports.UI.XRTableCell();
            pcStRegNo = new DevExpress.XtraReports.Parameters.Parameter();
            xrTableRow23 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell63 = new DevExpress.XtraReports.UI.XRTableCell();
            pcCompanytelfaxmail = new DevExpress.XtraReports.Parameters.Parameter();
            GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable5 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow24 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell64 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell65 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell31 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell32 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell43 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell68 = new DevExpress.XtraReports.UI.XRTableCell();
            pcFromDate = new DevExpress.XtraReports.Parameters.Parameter();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell24 = new DevExpress.XtraReports.UI.XRTableCell();
            pcToDate = new DevExpress.XtraReports.Parameters.Parameter();
            GroupHeader5 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell30 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader6 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable7 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow11 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable8 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell39 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell41 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell48 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell28 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooter3 = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow25 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell27 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow26 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell42 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow16 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell59 = new DevExpress.XtraReports.UI.XRTableCell();
            nLedgerAmt = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow17 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell60 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow18 = new DevExpress.XtraReports.UI.XRTableRow();
            xrHoldReportnote1 = new DevExpress.XtraReports.UI.XRTableCell();
            pcReportNotes = new DevExpress.XtraReports.Parameters.Parameter();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            xrPagerundate = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrlblRundate = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            GroupFooter2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow14 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell35 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader4 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell29 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            AlternetRow = new DevExpress.XtraReports.UI.XRControlStyle();
            xrControlStyle2 = new DevExpress.XtraReports.UI.XRControlStyle();
            GroupHeader = new DevExpress.XtraReports.UI.XRControlStyle();
            EvenRow = new DevExpress.XtraReports.UI.XRControlStyle();
            DescriptionDetails = new DevExpress.XtraReports.UI.XRControlStyle();
            DescriptionHeader = new DevExpress.XtraReports.UI.XRControlStyle();
            FooterStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            HeaderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            pcCompanyAddr1 = new DevExpress.XtraReports.Parameters.Parameter();
            pcCompanyAddr2 = new DevExpress.XtraReports.Parameters.Parameter();
            pcCompanyAddr3 = new DevExpress.XtraReports.Parameters.Parameter();
            pcCompanyCitystatepin = new DevExpress.XtraReports.Parameters.Parameter();
            pbRundate = new DevExpress.XtraReports.Parameters.Parameter();
            pbRuntime = new DevExpress.XtraReports.Parameters.Parameter();
            pbPageBreak = new DevExpress.XtraReports.Parameters.Parameter();
            pcTranZeroPrint = new DevExpress.XtraReports.Parameters.Parameter();
            pnClientList = new DevExpress.XtraReports.Parameters.Parameter();
            pnLedgerBal = new DevExpress.XtraReports.Parameters.Parameter();
            pcPreprinted = new DevExpress.XtraReports.Parameters.Parameter();
            pnPreprintedLine = new DevExpress.XtraReports.Parameters.Parameter();
            FileName = new DevExpress.XtraReports.Parameters.Parameter();
            NotesFileName = new DevExpress.XtraReports.Parameters.Parameter();
            PrintBranchName = new DevExpress.XtraReports.Parameters.Parameter();
            PrintFamilyName = new DevExpress.XtraReports.Parameters.Parameter();
            pcStRegDate = new DevExpress.XtraReports.Parameters.Parameter();
            ReportPDFPassword = new DevExpress.XtraReports.Parameters.Parameter();
            EmailParam = new DevExpress.XtraReports.Parameters.Parameter();
            FilePath = new DevExpress.XtraReports.Parameters.Parameter();
            QueryParameters = new DevExpress.XtraReports.Parameters.Parameter();
            pReportOutput = new DevExpress.XtraReports.Parameters.Parameter();
            pISCLIENTWISEPDF = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable6 });
            Detail.HeightF = 20F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable6
            // 
            xrTable6.EvenStyleName = "EvenRow";
            xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            xrTable6.Name = "xrTable6";
            xrTable6.OddStyleName = "AlternetRow";
            xrTable6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable6.SizeF = new SizeF(773.0111F, 20F);
            // 
            // xrTableRow2
            // 
            xrTableRow2.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell3, xrTableCell33, xrTableCell5, xrTableCell6, xrTableCell40, xrTableCell7, xrTableCell8 });
            xrTableRow2.Font = new DXFont("Microsoft Sans Serif", 8.25F);
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.StylePriority.UseBorders = false;
            xrTableRow2.StylePriority.UseFont = false;
            xrTableRow2.Weight = 0.8D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "dtransactiondate", "{0:dd/MM/yyyy}") });
            xrTableCell3.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.Text = "xrTableCell32";
            xrTableCell3.Weight = 0.7799603530945329D;
            // 
            // xrTableCell33
            // 
            xrTableCell33.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "ncdsltransactionno") });
            xrTableCell33.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell33.Name = "xrTableCell33";
            xrTableCell33.StylePriority.UseFont = false;
            xrTableCell33.Text = "xrTableCell33";
            xrTableCell33.Weight = 0.6875966581997187D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "ccountersettlementid") });
            xrTableCell5.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.Text = "xrTableCell36";
            xrTableCell5.Weight = 0.913374618033997D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCDSLDESCRIPTION") });
            xrTableCell6.Font = new DXFont("Times New Roman", 6.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.Text = "xrTableCell37";
            xrTableCell6.Weight = 2.6725640734525973D;
            // 
            // xrTableCell40
            // 
            xrTableCell40.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "NDRQTY", "{0:0.000;-0.000; }") });
            xrTableCell40.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell40.Name = "xrTableCell40";
            xrTableCell40.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            xrTableCell40.StylePriority.UseFont = false;
            xrTableCell40.StylePriority.UsePadding = false;
            xrTableCell40.StylePriority.UseTextAlignment = false;
            xrTableCell40.Text = "xrTableCell40";
            xrTableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell40.Weight = 0.9331457243374556D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "NCRQTY", "{0:0.000;-0.000; }") });
            xrTableCell7.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.StylePriority.UsePadding = false;
            xrTableCell7.StylePriority.UseTextAlignment = false;
            xrTableCell7.Text = "xrTableCell42";
            xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell7.Weight = 0.9514160121356348D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            xrTableCell8.StylePriority.UseFont = false;
            xrTableCell8.StylePriority.UsePadding = false;
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.Text = "xrTableCell43";
            xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell8.Weight = 0.9950744978471311D;
            // 
            // TopMargin
            // 
            TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel1, xrLine2, lblnLogo });
            TopMargin.HeightF = 84.375F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            xrLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pcCompanyName, "Text", "") });
            xrLabel1.Font = new DXFont("Times New Roman", 12F, DXFontStyle.Bold);
            xrLabel1.ForeColor = Color.FromArgb(85, 101, 138);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 33.24999F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            xrLabel1.SizeF = new SizeF(692.8854F, 20.00002F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "xrLabel14";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // pcCompanyName
            // 
            pcCompanyName.Description = "Parameter1";
            pcCompanyName.Name = "pcCompanyName";
            pcCompanyName.Visible = false;
            // 
            // xrLine2
            // 
            xrLine2.BackColor = Color.Transparent;
            xrLine2.ForeColor = Color.Gray;
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 70.16666F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new SizeF(773.011F, 10F);
            xrLine2.StylePriority.UseBackColor = false;
            xrLine2.StylePriority.UseForeColor = false;
            // 
            // lblnLogo
            // 
            lblnLogo.LocationFloat = new DevExpress.Utils.PointFloat(712.1777F, 20.25F);
            lblnLogo.Name = "lblnLogo";
            lblnLogo.SizeF = new SizeF(68.82227F, 49.91665F);
            lblnLogo.Sizing = ImageSizeMode.StretchImage;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 11.45833F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupHeader1
            // 
            GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable3 });
            GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("cclientboid", XRColumnSortOrder.Ascending) });
            GroupHeader1.HeightF = 144.7917F;
            GroupHeader1.KeepTogether = true;
            GroupHeader1.Level = 3;
            GroupHeader1.Name = "GroupHeader1";
            // 
            // xrTable3
            // 
            xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            xrTable3.Name = "xrTable3";
            xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow6, xrTableRow9, xrTableRow10, xrTableRow8, xrTableRow22, xrTableRow7, xrTableRow12 });
            xrTable3.SizeF = new SizeF(773.0192F, 140F);
            // 
            // xrTableRow6
            // 
            xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell14, xrTableCell15, xrTableCell37, xrTableCell52 });
            xrTableRow6.Name = "xrTableRow6";
            xrTableRow6.Weight = 0.7272727885335569D;
            // 
            // xrTableCell14
            // 
            xrTableCell14.Name = "xrTableCell14";
            xrTableCell14.StyleName = "DescriptionHeader";
            xrTableCell14.Text = "Address ";
            xrTableCell14.Weight = 0.42125061530329955D;
            // 
            // xrTableCell15
            // 
            xrTableCell15.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientaddress1") });
            xrTableCell15.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell15.Name = "xrTableCell15";
            xrTableCell15.StyleName = "DescriptionDetails";
            xrTableCell15.StylePriority.UseFont = false;
            xrTableCell15.Text = "xrTableCell15";
            xrTableCell15.Weight = 1.4776881314706183D;
            // 
            // xrTableCell37
            // 
            xrTableCell37.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell37.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell37.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell37.Name = "xrTableCell37";
            xrTableCell37.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell37.StyleName = "DescriptionHeader";
            xrTableCell37.StylePriority.UseFont = false;
            xrTableCell37.Text = "Type";
            xrTableCell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell37.Weight = 0.4108043906776453D;
            // 
            // xrTableCell52
            // 
            xrTableCell52.BackColor = Color.FromArgb(238, 238, 238);
            xrTableCell52.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell52.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cCustomerStatus") });
            xrTableCell52.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell52.Name = "xrTableCell52";
            xrTableCell52.StyleName = "DescriptionDetails";
            xrTableCell52.StylePriority.UseFont = false;
            xrTableCell52.Text = "xrTableCell52";
            xrTableCell52.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell52.Weight = 1.0009289159511345D;
            // 
            // xrTableRow9
            // 
            xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell20, xrTableCell21, xrTableCell45, xrTableCell53 });
            xrTableRow9.Name = "xrTableRow9";
            xrTableRow9.Weight = 0.7272727885335568D;
            // 
            // xrTableCell20
            // 
            xrTableCell20.BackColor = Color.FromArgb(213, 213, 213);
            xrTableCell20.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell20.Name = "xrTableCell20";
            xrTableCell20.StylePriority.UseBackColor = false;
            xrTableCell20.StylePriority.UseBorders = false;
            xrTableCell20.Weight = 0.421250626904351D;
            // 
            // xrTableCell21
            // 
            xrTableCell21.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientaddress2") });
            xrTableCell21.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell21.Name = "xrTableCell21";
            xrTableCell21.StyleName = "DescriptionDetails";
            xrTableCell21.StylePriority.UseFont = false;
            xrTableCell21.Text = "xrTableCell21";
            xrTableCell21.Weight = 1.4776881027967654D;
            // 
            // xrTableCell45
            // 
            xrTableCell45.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell45.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell45.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell45.Name = "xrTableCell45";
            xrTableCell45.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell45.StyleName = "DescriptionHeader";
            xrTableCell45.StylePriority.UseFont = false;
            xrTableCell45.Text = "Sub Type";
            xrTableCell45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell45.Weight = 0.4108043736167918D;
            // 
            // xrTableCell53
            // 
            xrTableCell53.BackColor = Color.FromArgb(238, 238, 238);
            xrTableCell53.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell53.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cCustomerSubStatus") });
            xrTableCell53.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell53.Name = "xrTableCell53";
            xrTableCell53.StyleName = "DescriptionDetails";
            xrTableCell53.StylePriority.UseFont = false;
            xrTableCell53.Text = "xrTableCell53";
            xrTableCell53.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell53.Weight = 1.00092895008479D;
            // 
            // xrTableRow10
            // 
            xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell22, xrTableCell23, xrTableCell46, xrTableCell54 });
            xrTableRow10.Name = "xrTableRow10";
            xrTableRow10.Weight = 0.7272727191754216D;
            // 
            // xrTableCell22
            // 
            xrTableCell22.BackColor = Color.FromArgb(213, 213, 213);
            xrTableCell22.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell22.Name = "xrTableCell22";
            xrTableCell22.StylePriority.UseBackColor = false;
            xrTableCell22.StylePriority.UseBorders = false;
            xrTableCell22.Weight = 0.4212506131395976D;
            // 
            // xrTableCell23
            // 
            xrTableCell23.CanShrink = true;
            xrTableCell23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientaddress3") });
            xrTableCell23.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell23.Name = "xrTableCell23";
            xrTableCell23.StyleName = "DescriptionDetails";
            xrTableCell23.StylePriority.UseFont = false;
            xrTableCell23.Text = "xrTableCell23";
            xrTableCell23.Weight = 1.47768807401161D;
            // 
            // xrTableCell46
            // 
            xrTableCell46.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell46.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell46.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell46.Name = "xrTableCell46";
            xrTableCell46.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell46.StyleName = "DescriptionHeader";
            xrTableCell46.StylePriority.UseFont = false;
            xrTableCell46.Text = "Status";
            xrTableCell46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell46.Weight = 0.4108044019514032D;
            // 
            // xrTableCell54
            // 
            xrTableCell54.BackColor = Color.FromArgb(238, 238, 238);
            xrTableCell54.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell54.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cdpstatusdescription") });
            xrTableCell54.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell54.Name = "xrTableCell54";
            xrTableCell54.StyleName = "DescriptionDetails";
            xrTableCell54.StylePriority.UseFont = false;
            xrTableCell54.Text = "xrTableCell54";
            xrTableCell54.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell54.Weight = 1.0009289643000867D;
            // 
            // xrTableRow8
            // 
            xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell18, xrTableCell19, xrTableCell47, xrTableCell55 });
            xrTableRow8.Name = "xrTableRow8";
            xrTableRow8.Weight = 0.7272727272727147D;
            // 
            // xrTableCell18
            // 
            xrTableCell18.BackColor = Color.FromArgb(213, 213, 213);
            xrTableCell18.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell18.Name = "xrTableCell18";
            xrTableCell18.StylePriority.UseBackColor = false;
            xrTableCell18.StylePriority.UseBorders = false;
            xrTableCell18.Weight = 0.42125062534541113D;
            // 
            // xrTableCell19
            // 
            xrTableCell19.CanShrink = true;
            xrTableCell19.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientstatecountrypin") });
            xrTableCell19.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell19.Name = "xrTableCell19";
            xrTableCell19.StyleName = "DescriptionDetails";
            xrTableCell19.StylePriority.UseFont = false;
            xrTableCell19.Text = "xrTableCell19";
            xrTableCell19.Weight = 1.4776880593849946D;
            // 
            // xrTableCell47
            // 
            xrTableCell47.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell47.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell47.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell47.Name = "xrTableCell47";
            xrTableCell47.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell47.StyleName = "DescriptionHeader";
            xrTableCell47.StylePriority.UseFont = false;
            xrTableCell47.Text = "Ld Code";
            xrTableCell47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell47.Weight = 0.4108043931771279D;
            // 
            // xrTableCell55
            // 
            xrTableCell55.BackColor = Color.FromArgb(238, 238, 238);
            xrTableCell55.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell55.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CLDCLIENTCODE") });
            xrTableCell55.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell55.Name = "xrTableCell55";
            xrTableCell55.StyleName = "DescriptionDetails";
            xrTableCell55.StylePriority.UseFont = false;
            xrTableCell55.Text = "xrTableCell55";
            xrTableCell55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell55.Weight = 1.0009289754951645D;
            // 
            // xrTableRow22
            // 
            xrTableRow22.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell36, xrTableCell44, xrTableCell71, xrClientCategory });
            xrTableRow22.Name = "xrTableRow22";
            xrTableRow22.Weight = 0.727272763866769D;
            // 
            // xrTableCell36
            // 
            xrTableCell36.BackColor = Color.FromArgb(213, 213, 213);
            xrTableCell36.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell36.Name = "xrTableCell36";
            xrTableCell36.StylePriority.UseBackColor = false;
            xrTableCell36.StylePriority.UseBorders = false;
            xrTableCell36.Weight = 0.42125064088869585D;
            // 
            // xrTableCell44
            // 
            xrTableCell44.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTPHONEFAXNO") });
            xrTableCell44.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell44.Name = "xrTableCell44";
            xrTableCell44.StyleName = "DescriptionDetails";
            xrTableCell44.StylePriority.UseFont = false;
            xrTableCell44.Text = "xrTableCell44";
            xrTableCell44.Weight = 1.4776880774601004D;
            // 
            // xrTableCell71
            // 
            xrTableCell71.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell71.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell71.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold);
            xrTableCell71.Name = "xrTableCell71";
            xrTableCell71.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell71.StylePriority.UseBackColor = false;
            xrTableCell71.StylePriority.UseBorders = false;
            xrTableCell71.StylePriority.UseFont = false;
            xrTableCell71.StylePriority.UsePadding = false;
            xrTableCell71.StylePriority.UseTextAlignment = false;
            xrTableCell71.Text = "Category";
            xrTableCell71.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell71.Weight = 0.4108043904964891D;
            // 
            // xrClientCategory
            // 
            xrClientCategory.BackColor = Color.FromArgb(238, 238, 238);
            xrClientCategory.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrClientCategory.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "ccustomercategory") });
            xrClientCategory.Name = "xrClientCategory";
            xrClientCategory.StylePriority.UseBackColor = false;
            xrClientCategory.StylePriority.UseBorders = false;
            xrClientCategory.StylePriority.UseTextAlignment = false;
            xrClientCategory.Text = "xrClientCategory";
            xrClientCategory.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrClientCategory.Weight = 1.000928944557413D;
            // 
            // xrTableRow7
            // 
            xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell34, xrTableCell26, xrTableCell49, xrTableCell57 });
            xrTableRow7.Name = "xrTableRow7";
            xrTableRow7.Weight = 0.7272727753779626D;
            // 
            // xrTableCell34
            // 
            xrTableCell34.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell34.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell34.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell34.Name = "xrTableCell34";
            xrTableCell34.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell34.StyleName = "DescriptionHeader";
            xrTableCell34.StylePriority.UseBorders = false;
            xrTableCell34.StylePriority.UseFont = false;
            xrTableCell34.Text = "Second Holder";
            xrTableCell34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell34.Weight = 0.42124049393096197D;
            // 
            // xrTableCell26
            // 
            xrTableCell26.BackColor = Color.FromArgb(238, 238, 238);
            xrTableCell26.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell26.CanShrink = true;
            xrTableCell26.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientshname") });
            xrTableCell26.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell26.Name = "xrTableCell26";
            xrTableCell26.StyleName = "DescriptionDetails";
            xrTableCell26.StylePriority.UseBorders = false;
            xrTableCell26.StylePriority.UseFont = false;
            xrTableCell26.Text = "xrTableCell26";
            xrTableCell26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell26.Weight = 1.477688072656297D;
            // 
            // xrTableCell49
            // 
            xrTableCell49.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell49.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell49.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell49.Name = "xrTableCell49";
            xrTableCell49.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell49.StyleName = "DescriptionHeader";
            xrTableCell49.StylePriority.UseFont = false;
            xrTableCell49.Text = "Third Holder";
            xrTableCell49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell49.Weight = 0.4108009216853359D;
            // 
            // xrTableCell57
            // 
            xrTableCell57.BackColor = Color.FromArgb(238, 238, 238);
            xrTableCell57.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell57.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientthname") });
            xrTableCell57.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell57.Name = "xrTableCell57";
            xrTableCell57.StyleName = "DescriptionDetails";
            xrTableCell57.StylePriority.UseFont = false;
            xrTableCell57.Text = "xrTableCell57";
            xrTableCell57.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell57.Weight = 1.0009425651301034D;
            // 
            // xrTableRow12
            // 
            xrTableRow12.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { lblBranch, TxtBranch, lblFamily, TxtFamily });
            xrTableRow12.Name = "xrTableRow12";
            xrTableRow12.Weight = 0.7272727548736635D;
            // 
            // lblBranch
            // 
            lblBranch.BackColor = Color.FromArgb(212, 212, 212);
            lblBranch.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            lblBranch.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            lblBranch.Name = "lblBranch";
            lblBranch.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            lblBranch.StyleName = "DescriptionHeader";
            lblBranch.StylePriority.UseBorders = false;
            lblBranch.StylePriority.UseFont = false;
            lblBranch.Text = "Branch";
            lblBranch.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            lblBranch.Weight = 0.4212506297237902D;
            // 
            // TxtBranch
            // 
            TxtBranch.BackColor = Color.FromArgb(238, 238, 238);
            TxtBranch.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            TxtBranch.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cbranchname") });
            TxtBranch.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            TxtBranch.Name = "TxtBranch";
            TxtBranch.StyleName = "DescriptionDetails";
            TxtBranch.StylePriority.UseFont = false;
            TxtBranch.StylePriority.UseTextAlignment = false;
            TxtBranch.Text = "TxtBranch";
            TxtBranch.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TxtBranch.Weight = 1.4776881149782295D;
            // 
            // lblFamily
            // 
            lblFamily.BackColor = Color.FromArgb(212, 212, 212);
            lblFamily.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            lblFamily.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            lblFamily.Name = "lblFamily";
            lblFamily.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            lblFamily.StyleName = "DescriptionHeader";
            lblFamily.StylePriority.UseFont = false;
            lblFamily.Text = "Family";
            lblFamily.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            lblFamily.Weight = 0.41079073153762036D;
            // 
            // TxtFamily
            // 
            TxtFamily.BackColor = Color.FromArgb(238, 238, 238);
            TxtFamily.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            TxtFamily.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cfamilyname") });
            TxtFamily.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            TxtFamily.Name = "TxtFamily";
            TxtFamily.StyleName = "DescriptionDetails";
            TxtFamily.StylePriority.UseFont = false;
            TxtFamily.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TxtFamily.Weight = 1.000942577163058D;
            // 
            // GroupHeader2
            // 
            GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable12, xrTable9, xrLine1, xrTable11 });
            GroupHeader2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("cclientboid", XRColumnSortOrder.Ascending) });
            GroupHeader2.HeightF = 103.9584F;
            GroupHeader2.Level = 5;
            GroupHeader2.Name = "GroupHeader2";
            GroupHeader2.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            // 
            // xrTable12
            // 
            xrTable12.LocationFloat = new DevExpress.Utils.PointFloat(241.1667F, 74.12497F);
            xrTable12.Name = "xrTable12";
            xrTable12.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow19 });
            xrTable12.SizeF = new SizeF(307.3058F, 25F);
            xrTable12.StylePriority.UseTextAlignment = false;
            xrTable12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow19
            // 
            xrTableRow19.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell50 });
            xrTableRow19.Name = "xrTableRow19";
            xrTableRow19.Weight = 1D;
            // 
            // xrTableCell50
            // 
            xrTableCell50.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(ReportName, "Text", "") });
            xrTableCell50.Font = new DXFont("Times New Roman", 12F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell50.Name = "xrTableCell50";
            xrTableCell50.StylePriority.UseFont = false;
            xrTableCell50.Weight = 1D;
            // 
            // ReportName
            // 
            ReportName.Name = "ReportName";
            ReportName.Visible = false;
            // 
            // xrTable9
            // 
            xrTable9.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 0F);
            xrTable9.Name = "xrTable9";
            xrTable9.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow15 });
            xrTable9.SizeF = new SizeF(772.1776F, 20F);
            // 
            // xrTableRow15
            // 
            xrTableRow15.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell38 });
            xrTableRow15.Name = "xrTableRow15";
            xrTableRow15.Weight = 1D;
            // 
            // xrTableCell38
            // 
            xrTableCell38.Name = "xrTableCell38";
            xrTableCell38.StylePriority.UseTextAlignment = false;
            xrTableCell38.Text = "[Parameters.pcCompanyAddr1] [Parameters.pcCompanyAddr2] [Parameters.pcCompanyAddr3] [Parameters.pcCompanyCitystatepin]";
            xrTableCell38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell38.Weight = 1D;
            // 
            // xrLine1
            // 
            xrLine1.BackColor = Color.Transparent;
            xrLine1.ForeColor = Color.Gray;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 62.47915F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new SizeF(773.011F, 11.64584F);
            xrLine1.StylePriority.UseBackColor = false;
            xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrTable11
            // 
            xrTable11.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 20F);
            xrTable11.Name = "xrTable11";
            xrTable11.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow5, xrTableRow23 });
            xrTable11.SizeF = new SizeF(773.011F, 42.47916F);
            // 
            // xrTableRow5
            // 
            xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell25 });
            xrTableRow5.Name = "xrTableRow5";
            xrTableRow5.Weight = 0.5813289298169673D;
            // 
            // xrTableCell25
            // 
            xrTableCell25.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pcStRegNo, "Text", "") });
            xrTableCell25.Name = "xrTableCell25";
            xrTableCell25.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            xrTableCell25.StylePriority.UseTextAlignment = false;
            xrTableCell25.Text = "xrTableCell25";
            xrTableCell25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell25.Weight = 3D;
            // 
            // pcStRegNo
            // 
            pcStRegNo.Description = "Parameter1";
            pcStRegNo.Name = "pcStRegNo";
            pcStRegNo.Visible = false;
            // 
            // xrTableRow23
            // 
            xrTableRow23.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell63 });
            xrTableRow23.Name = "xrTableRow23";
            xrTableRow23.Weight = 0.6533893657158907D;
            // 
            // xrTableCell63
            // 
            xrTableCell63.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pcCompanytelfaxmail, "Text", "") });
            xrTableCell63.Name = "xrTableCell63";
            xrTableCell63.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            xrTableCell63.StylePriority.UseTextAlignment = false;
            xrTableCell63.Text = "xrTableCell63";
            xrTableCell63.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell63.Weight = 3D;
            // 
            // pcCompanytelfaxmail
            // 
            pcCompanytelfaxmail.Description = "Parameter1";
            pcCompanytelfaxmail.Name = "pcCompanytelfaxmail";
            pcCompanytelfaxmail.Visible = false;
            // 
            // GroupHeader3
            // 
            GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable5 });
            GroupHeader3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("cclientboid", XRColumnSortOrder.Ascending) });
            GroupHeader3.HeightF = 40F;
            GroupHeader3.Level = 4;
            GroupHeader3.Name = "GroupHeader3";
            GroupHeader3.RepeatEveryPage = true;
            // 
            // xrTable5
            // 
            xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            xrTable5.Name = "xrTable5";
            xrTable5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow24, xrTableRow3 });
            xrTable5.SizeF = new SizeF(773.011F, 40F);
            // 
            // xrTableRow24
            // 
            xrTableRow24.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell64, xrTableCell65 });
            xrTableRow24.Name = "xrTableRow24";
            xrTableRow24.Weight = 1.1428571428571428D;
            // 
            // xrTableCell64
            // 
            xrTableCell64.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell64.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell64.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold);
            xrTableCell64.Name = "xrTableCell64";
            xrTableCell64.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell64.StylePriority.UseBackColor = false;
            xrTableCell64.StylePriority.UseBorders = false;
            xrTableCell64.StylePriority.UseFont = false;
            xrTableCell64.StylePriority.UsePadding = false;
            xrTableCell64.StylePriority.UseTextAlignment = false;
            xrTableCell64.Text = "Client Name";
            xrTableCell64.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell64.Weight = 0.6593415161450564D;
            // 
            // xrTableCell65
            // 
            xrTableCell65.BackColor = Color.FromArgb(238, 238, 238);
            xrTableCell65.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTNAME") });
            xrTableCell65.Name = "xrTableCell65";
            xrTableCell65.StylePriority.UseBackColor = false;
            xrTableCell65.StylePriority.UseTextAlignment = false;
            xrTableCell65.Text = "xrTableCell65";
            xrTableCell65.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell65.Weight = 4.522597710595601D;
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell31, xrTableCell32, xrTableCell43, xrTableCell68, xrTableCell4, xrTableCell24 });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 1.142857142857143D;
            // 
            // xrTableCell31
            // 
            xrTableCell31.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell31.Name = "xrTableCell31";
            xrTableCell31.StyleName = "DescriptionHeader";
            xrTableCell31.StylePriority.UseFont = false;
            xrTableCell31.Text = "Client Bo Id";
            xrTableCell31.Weight = 0.6593415161450564D;
            // 
            // xrTableCell32
            // 
            xrTableCell32.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTBOID") });
            xrTableCell32.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell32.Name = "xrTableCell32";
            xrTableCell32.StyleName = "DescriptionDetails";
            xrTableCell32.StylePriority.UseFont = false;
            xrTableCell32.Text = "xrTableCell32";
            xrTableCell32.Weight = 1.1564523450193533D;
            // 
            // xrTableCell43
            // 
            xrTableCell43.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell43.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold);
            xrTableCell43.Name = "xrTableCell43";
            xrTableCell43.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell43.StylePriority.UseBackColor = false;
            xrTableCell43.StylePriority.UseFont = false;
            xrTableCell43.StylePriority.UsePadding = false;
            xrTableCell43.StylePriority.UseTextAlignment = false;
            xrTableCell43.Text = "From Date";
            xrTableCell43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell43.Weight = 0.5782261725096767D;
            // 
            // xrTableCell68
            // 
            xrTableCell68.BackColor = Color.FromArgb(238, 238, 238);
            xrTableCell68.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell68.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pcFromDate, "Text", "") });
            xrTableCell68.Name = "xrTableCell68";
            xrTableCell68.StylePriority.UseBackColor = false;
            xrTableCell68.StylePriority.UseBorders = false;
            xrTableCell68.StylePriority.UseTextAlignment = false;
            xrTableCell68.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell68.Weight = 0.5782261725096767D;
            // 
            // pcFromDate
            // 
            pcFromDate.Description = "Parameter1";
            pcFromDate.Name = "pcFromDate";
            pcFromDate.Visible = false;
            // 
            // xrTableCell4
            // 
            xrTableCell4.BackColor = Color.FromArgb(212, 212, 212);
            xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell4.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell4.StyleName = "DescriptionHeader";
            xrTableCell4.StylePriority.UseFont = false;
            xrTableCell4.Text = "To Date";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell4.Weight = 0.643032627041635D;
            // 
            // xrTableCell24
            // 
            xrTableCell24.BackColor = Color.FromArgb(238, 238, 238);
            xrTableCell24.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell24.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pcToDate, "Text", "") });
            xrTableCell24.Font = new DXFont("Times New Roman", 9.75F);
            xrTableCell24.Name = "xrTableCell24";
            xrTableCell24.StyleName = "DescriptionDetails";
            xrTableCell24.StylePriority.UseFont = false;
            xrTableCell24.StylePriority.UseTextAlignment = false;
            xrTableCell24.Text = "xrTableCell24";
            xrTableCell24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell24.Weight = 1.5666603935152594D;
            // 
            // pcToDate
            // 
            pcToDate.Description = "Parameter1";
            pcToDate.Name = "pcToDate";
            pcToDate.Visible = false;
            // 
            // GroupHeader5
            // 
            GroupHeader5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            GroupHeader5.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("CISINSHORTNAMECODE", XRColumnSortOrder.Ascending) });
            GroupHeader5.HeightF = 21.875F;
            GroupHeader5.Level = 1;
            GroupHeader5.Name = "GroupHeader5";
            GroupHeader5.RepeatEveryPage = true;
            // 
            // xrTable1
            // 
            xrTable1.BackColor = Color.FromArgb(255, 140, 0);
            xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTable1.ForeColor = Color.White;
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow4 });
            xrTable1.SizeF = new SizeF(773.0111F, 20F);
            xrTable1.StyleName = "FooterStyle";
            xrTable1.StylePriority.UseBackColor = false;
            xrTable1.StylePriority.UseBorders = false;
            xrTable1.StylePriority.UseForeColor = false;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell30, xrTableCell1 });
            xrTableRow4.Font = new DXFont("Microsoft Sans Serif", 9.75F);
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.StylePriority.UseBorders = false;
            xrTableRow4.StylePriority.UseFont = false;
            xrTableRow4.Weight = 1.152D;
            // 
            // xrTableCell30
            // 
            xrTableCell30.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cisincode") });
            xrTableCell30.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell30.Name = "xrTableCell30";
            xrTableCell30.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell30.StylePriority.UseFont = false;
            xrTableCell30.StylePriority.UsePadding = false;
            xrTableCell30.StylePriority.UseTextAlignment = false;
            xrTableCell30.Text = "xrTableCell30";
            xrTableCell30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell30.Weight = 0.5997306678126959D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cisinshortname") });
            xrTableCell1.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "xrTableCell31";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell1.Weight = 2.586146579244386D;
            // 
            // GroupHeader6
            // 
            GroupHeader6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable7 });
            GroupHeader6.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("cfreeorder", XRColumnSortOrder.Ascending) });
            GroupHeader6.HeightF = 21.875F;
            GroupHeader6.Name = "GroupHeader6";
            GroupHeader6.RepeatEveryPage = true;
            // 
            // xrTable7
            // 
            xrTable7.BackColor = Color.FromArgb(176, 196, 222);
            xrTable7.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            xrTable7.Name = "xrTable7";
            xrTable7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow11 });
            xrTable7.SizeF = new SizeF(773.0111F, 20F);
            xrTable7.StylePriority.UseBackColor = false;
            xrTable7.StylePriority.UseBorders = false;
            // 
            // xrTableRow11
            // 
            xrTableRow11.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableRow11.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell16, xrTableCell17 });
            xrTableRow11.Name = "xrTableRow11";
            xrTableRow11.StylePriority.UseBorders = false;
            xrTableRow11.Weight = 1.1111111111111112D;
            // 
            // xrTableCell16
            // 
            xrTableCell16.BorderColor = Color.White;
            xrTableCell16.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell16.Font = new DXFont("Times New Roman", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell16.ForeColor = Color.White;
            xrTableCell16.Name = "xrTableCell16";
            xrTableCell16.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell16.StylePriority.UseBorderColor = false;
            xrTableCell16.StylePriority.UseBorders = false;
            xrTableCell16.StylePriority.UseFont = false;
            xrTableCell16.StylePriority.UseForeColor = false;
            xrTableCell16.StylePriority.UsePadding = false;
            xrTableCell16.StylePriority.UseTextAlignment = false;
            xrTableCell16.Text = "Holding Description";
            xrTableCell16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell16.Weight = 1.5095811259894418D;
            // 
            // xrTableCell17
            // 
            xrTableCell17.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CTRANSACTIONTYPE") });
            xrTableCell17.ForeColor = Color.White;
            xrTableCell17.Name = "xrTableCell17";
            xrTableCell17.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell17.StylePriority.UseForeColor = false;
            xrTableCell17.StylePriority.UsePadding = false;
            xrTableCell17.StylePriority.UseTextAlignment = false;
            xrTableCell17.Text = "xrTableCell17";
            xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell17.Weight = 6.509585382902259D;
            // 
            // GroupFooter1
            // 
            GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable8 });
            GroupFooter1.HeightF = 20F;
            GroupFooter1.Name = "GroupFooter1";
            // 
            // xrTable8
            // 
            xrTable8.BackColor = Color.FromArgb(85, 101, 138);
            xrTable8.EvenStyleName = "EvenRow";
            xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            xrTable8.Name = "xrTable8";
            xrTable8.OddStyleName = "AlternetRow";
            xrTable8.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow13 });
            xrTable8.SizeF = new SizeF(773.0111F, 20F);
            xrTable8.StyleName = "xrControlStyle2";
            xrTable8.StylePriority.UseBackColor = false;
            // 
            // xrTableRow13
            // 
            xrTableRow13.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableRow13.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell39, xrTableCell41, xrTableCell48, xrTableCell28 });
            xrTableRow13.Font = new DXFont("Microsoft Sans Serif", 9.75F);
            xrTableRow13.Name = "xrTableRow13";
            xrTableRow13.StylePriority.UseBorders = false;
            xrTableRow13.StylePriority.UseFont = false;
            xrTableRow13.Weight = 1.500000357627954D;
            // 
            // xrTableCell39
            // 
            xrTableCell39.BorderColor = Color.White;
            xrTableCell39.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell39.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell39.ForeColor = Color.White;
            xrTableCell39.Name = "xrTableCell39";
            xrTableCell39.Padding = new PaddingInfo(0, 8, 0, 0, 100F);
            xrTableCell39.StylePriority.UseBorderColor = false;
            xrTableCell39.StylePriority.UseBorders = false;
            xrTableCell39.StylePriority.UseFont = false;
            xrTableCell39.StylePriority.UseForeColor = false;
            xrTableCell39.StylePriority.UsePadding = false;
            xrTableCell39.StylePriority.UseTextAlignment = false;
            xrTableCell39.Text = "Total";
            xrTableCell39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell39.Weight = 5.053496329162463D;
            // 
            // xrTableCell41
            // 
            xrTableCell41.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell41.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "NDRQTY") });
            xrTableCell41.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell41.ForeColor = Color.White;
            xrTableCell41.Name = "xrTableCell41";
            xrTableCell41.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            xrTableCell41.StylePriority.UseBorders = false;
            xrTableCell41.StylePriority.UseFont = false;
            xrTableCell41.StylePriority.UseForeColor = false;
            xrTableCell41.StylePriority.UsePadding = false;
            xrTableCell41.StylePriority.UseTextAlignment = false;
            xrSummary1.FormatString = "{0:0.000;-0.000; }";
            xrSummary1.IgnoreNullValues = true;
            xrSummary1.Running = SummaryRunning.Group;
            xrTableCell41.Summary = xrSummary1;
            xrTableCell41.Text = "xrTableCell41";
            xrTableCell41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell41.Weight = 0.9331451554333471D;
            // 
            // xrTableCell48
            // 
            xrTableCell48.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell48.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "NCRQTY") });
            xrTableCell48.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell48.ForeColor = Color.White;
            xrTableCell48.Name = "xrTableCell48";
            xrTableCell48.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            xrTableCell48.StylePriority.UseBorderColor = false;
            xrTableCell48.StylePriority.UseBorders = false;
            xrTableCell48.StylePriority.UseFont = false;
            xrTableCell48.StylePriority.UseForeColor = false;
            xrTableCell48.StylePriority.UsePadding = false;
            xrTableCell48.StylePriority.UseTextAlignment = false;
            xrSummary2.FormatString = "{0:0.000;-0.000; }";
            xrSummary2.IgnoreNullValues = true;
            xrSummary2.Running = SummaryRunning.Group;
            xrTableCell48.Summary = xrSummary2;
            xrTableCell48.Text = "xrTableCell48";
            xrTableCell48.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell48.Weight = 0.9514173216006535D;
            // 
            // xrTableCell28
            // 
            xrTableCell28.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell28.ForeColor = Color.White;
            xrTableCell28.Name = "xrTableCell28";
            xrTableCell28.StylePriority.UseFont = false;
            xrTableCell28.StylePriority.UseForeColor = false;
            xrTableCell28.StylePriority.UseTextAlignment = false;
            xrTableCell28.Text = "d";
            xrTableCell28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell28.Weight = 0.9950731309046047D;
            // 
            // GroupFooter3
            // 
            GroupFooter3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable10 });
            GroupFooter3.HeightF = 91.91672F;
            GroupFooter3.Level = 2;
            GroupFooter3.Name = "GroupFooter3";
            // 
            // xrTable10
            // 
            xrTable10.BorderColor = Color.Transparent;
            xrTable10.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            xrTable10.Name = "xrTable10";
            xrTable10.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow25, xrTableRow26, xrTableRow16, xrTableRow17, xrTableRow18 });
            xrTable10.SizeF = new SizeF(771.8333F, 90F);
            xrTable10.StylePriority.UseBorderColor = false;
            // 
            // xrTableRow25
            // 
            xrTableRow25.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell27 });
            xrTableRow25.Name = "xrTableRow25";
            xrTableRow25.Weight = 1D;
            // 
            // xrTableCell27
            // 
            xrTableCell27.CanShrink = true;
            xrTableCell27.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold);
            xrTableCell27.Name = "xrTableCell27";
            xrTableCell27.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            xrTableCell27.StylePriority.UseFont = false;
            xrTableCell27.Weight = 8.015D;
            // 
            // xrTableRow26
            // 
            xrTableRow26.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell42 });
            xrTableRow26.Name = "xrTableRow26";
            xrTableRow26.Weight = 1D;
            // 
            // xrTableCell42
            // 
            xrTableCell42.CanShrink = true;
            xrTableCell42.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Bold);
            xrTableCell42.Name = "xrTableCell42";
            xrTableCell42.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            xrTableCell42.StylePriority.UseFont = false;
            xrTableCell42.Weight = 8.015D;
            // 
            // xrTableRow16
            // 
            xrTableRow16.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell59, nLedgerAmt });
            xrTableRow16.Name = "xrTableRow16";
            xrTableRow16.Weight = 1D;
            // 
            // xrTableCell59
            // 
            xrTableCell59.Font = new DXFont("Times New Roman", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell59.Name = "xrTableCell59";
            xrTableCell59.StylePriority.UseFont = false;
            xrTableCell59.Text = "This is computer generated statement and hence it does not require any signature.";
            xrTableCell59.Weight = 7.128864098373677D;
            // 
            // nLedgerAmt
            // 
            nLedgerAmt.Name = "nLedgerAmt";
            nLedgerAmt.Text = "nLedgerAmt";
            nLedgerAmt.Visible = false;
            nLedgerAmt.Weight = 0.8861359016263228D;
            // 
            // xrTableRow17
            // 
            xrTableRow17.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell60 });
            xrTableRow17.Name = "xrTableRow17";
            xrTableRow17.Weight = 1D;
            // 
            // xrTableCell60
            // 
            xrTableCell60.Font = new DXFont("Times New Roman", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell60.Name = "xrTableCell60";
            xrTableCell60.StylePriority.UseFont = false;
            xrTableCell60.Text = "Notes :-";
            xrTableCell60.Weight = 8.015D;
            // 
            // xrTableRow18
            // 
            xrTableRow18.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrHoldReportnote1 });
            xrTableRow18.Name = "xrTableRow18";
            xrTableRow18.Weight = 1D;
            // 
            // xrHoldReportnote1
            // 
            xrHoldReportnote1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(pcReportNotes, "Text", "") });
            xrHoldReportnote1.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrHoldReportnote1.Multiline = true;
            xrHoldReportnote1.Name = "xrHoldReportnote1";
            xrHoldReportnote1.StylePriority.UseFont = false;
            xrHoldReportnote1.Text = "xrHoldReportnote1";
            xrHoldReportnote1.Weight = 8.015D;
            // 
            // pcReportNotes
            // 
            pcReportNotes.Description = "Parameter1";
            pcReportNotes.Name = "pcReportNotes";
            pcReportNotes.Visible = false;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel19, xrPagerundate, xrLabel3, xrPageInfo2, xrlblRundate, xrPageInfo1 });
            PageFooter.HeightF = 36.45833F;
            PageFooter.Name = "PageFooter";
            // 
            // xrLabel19
            // 
            xrLabel19.Font = new DXFont("Microsoft Sans Serif", 7.8F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(639.3334F, 6.00001F);
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel19.SizeF = new SizeF(66.66663F, 13.33333F);
            xrLabel19.StylePriority.UseFont = false;
            xrLabel19.Text = "Page No";
            // 
            // xrPagerundate
            // 
            xrPagerundate.Font = new DXFont("Microsoft Sans Serif", 7.8F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrPagerundate.LocationFloat = new DevExpress.Utils.PointFloat(63.95833F, 6.000007F);
            xrPagerundate.Name = "xrPagerundate";
            xrPagerundate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPagerundate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPagerundate.SizeF = new SizeF(71.66667F, 13.33333F);
            xrPagerundate.StylePriority.UseFont = false;
            xrPagerundate.TextFormatString = "{0:dd/MM/yyyy}";
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new DXFont("Microsoft Sans Serif", 7.8F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(314.0417F, 6.00001F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new SizeF(60F, 13.33333F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.Text = "Run Time";
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DXFont("Microsoft Sans Serif", 7.8F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(374.0417F, 6.00001F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new SizeF(57.5F, 13.33333F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.TextFormatString = "{0:HH:mm:ss}";
            // 
            // xrlblRundate
            // 
            xrlblRundate.Font = new DXFont("Microsoft Sans Serif", 7.8F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrlblRundate.LocationFloat = new DevExpress.Utils.PointFloat(3.958321F, 6.000007F);
            xrlblRundate.Name = "xrlblRundate";
            xrlblRundate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrlblRundate.SizeF = new SizeF(60F, 13.33333F);
            xrlblRundate.StylePriority.UseFont = false;
            xrlblRundate.Text = "Run Date";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Font = new DXFont("Microsoft Sans Serif", 7.8F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(714.3334F, 6.00001F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.Number;
            xrPageInfo1.SizeF = new SizeF(66.66656F, 13.33333F);
            xrPageInfo1.StylePriority.UseFont = false;
            // 
            // GroupFooter2
            // 
            GroupFooter2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable4 });
            GroupFooter2.HeightF = 24.16668F;
            GroupFooter2.Level = 1;
            GroupFooter2.Name = "GroupFooter2";
            // 
            // xrTable4
            // 
            xrTable4.BackColor = Color.FromArgb(85, 101, 138);
            xrTable4.EvenStyleName = "EvenRow";
            xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            xrTable4.Name = "xrTable4";
            xrTable4.OddStyleName = "AlternetRow";
            xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow14 });
            xrTable4.SizeF = new SizeF(771.8333F, 20F);
            xrTable4.StyleName = "xrControlStyle2";
            xrTable4.StylePriority.UseBackColor = false;
            // 
            // xrTableRow14
            // 
            xrTableRow14.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableRow14.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell35 });
            xrTableRow14.Font = new DXFont("Microsoft Sans Serif", 9.75F);
            xrTableRow14.Name = "xrTableRow14";
            xrTableRow14.StylePriority.UseBorders = false;
            xrTableRow14.StylePriority.UseFont = false;
            xrTableRow14.Weight = 1.500000357627954D;
            // 
            // xrTableCell35
            // 
            xrTableCell35.BorderColor = Color.White;
            xrTableCell35.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell35.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CISINGRBAL") });
            xrTableCell35.Font = new DXFont("Times New Roman", 8.25F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell35.ForeColor = Color.White;
            xrTableCell35.Name = "xrTableCell35";
            xrTableCell35.Padding = new PaddingInfo(0, 8, 0, 0, 100F);
            xrTableCell35.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            xrTableCell35.StylePriority.UseBorderColor = false;
            xrTableCell35.StylePriority.UseBorders = false;
            xrTableCell35.StylePriority.UseFont = false;
            xrTableCell35.StylePriority.UseForeColor = false;
            xrTableCell35.StylePriority.UsePadding = false;
            xrTableCell35.StylePriority.UseTextAlignment = false;
            xrTableCell35.Text = "Total";
            xrTableCell35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell35.Weight = 7.933131937101068D;
            // 
            // GroupHeader4
            // 
            GroupHeader4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            GroupHeader4.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("cclientboid", XRColumnSortOrder.Ascending) });
            GroupHeader4.HeightF = 20F;
            GroupHeader4.Level = 2;
            GroupHeader4.Name = "GroupHeader4";
            GroupHeader4.RepeatEveryPage = true;
            // 
            // xrTable2
            // 
            xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            xrTable2.Name = "xrTable2";
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            xrTable2.SizeF = new SizeF(773.8444F, 20F);
            xrTable2.StyleName = "HeaderStyle";
            xrTable2.StylePriority.UseBorders = false;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell11, xrTableCell2, xrTableCell12, xrTableCell9, xrTableCell29, xrTableCell13, xrTableCell10 });
            xrTableRow1.Font = new DXFont("Times New Roman", 9.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.StylePriority.UseFont = false;
            xrTableRow1.Weight = 0.7999997558594495D;
            // 
            // xrTableCell11
            // 
            xrTableCell11.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.StylePriority.UseBorders = false;
            xrTableCell11.Text = "Date ";
            xrTableCell11.Weight = 0.3092047635713845D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.StylePriority.UseBorders = false;
            xrTableCell2.Text = "Tran No";
            xrTableCell2.Weight = 0.2725884101609289D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.StylePriority.UseBorders = false;
            xrTableCell12.Text = "SettlementId";
            xrTableCell12.Weight = 0.36209505493386684D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.StylePriority.UseBorders = false;
            xrTableCell9.Text = "Description";
            xrTableCell9.Weight = 1.0595021847452812D;
            // 
            // xrTableCell29
            // 
            xrTableCell29.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell29.Name = "xrTableCell29";
            xrTableCell29.StylePriority.UseBorders = false;
            xrTableCell29.Text = "Debit";
            xrTableCell29.Weight = 0.369932872065225D;
            // 
            // xrTableCell13
            // 
            xrTableCell13.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell13.Name = "xrTableCell13";
            xrTableCell13.StylePriority.UseBorders = false;
            xrTableCell13.Text = "Credit";
            xrTableCell13.Weight = 0.37717656946471134D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.StylePriority.UseBorders = false;
            xrTableCell10.Text = "Balance";
            xrTableCell10.Weight = 0.39787363569090267D;
            // 
            // xrControlStyle1
            // 
            xrControlStyle1.Name = "xrControlStyle1";
            // 
            // AlternetRow
            // 
            AlternetRow.BackColor = Color.FromArgb(238, 238, 238);
            AlternetRow.Font = new DXFont("Microsoft Sans Serif", 7.2F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            AlternetRow.Name = "AlternetRow";
            AlternetRow.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            AlternetRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrControlStyle2
            // 
            xrControlStyle2.BackColor = Color.FromArgb(255, 255, 192);
            xrControlStyle2.Name = "xrControlStyle2";
            // 
            // GroupHeader
            // 
            GroupHeader.BackColor = Color.FromArgb(255, 224, 192);
            GroupHeader.Font = new DXFont("Microsoft Sans Serif", 7.2F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            GroupHeader.Name = "GroupHeader";
            // 
            // EvenRow
            // 
            EvenRow.Font = new DXFont("Microsoft Sans Serif", 7.2F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            EvenRow.Name = "EvenRow";
            EvenRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // DescriptionDetails
            // 
            DescriptionDetails.BackColor = Color.FromArgb(238, 238, 238);
            DescriptionDetails.BorderColor = Color.White;
            DescriptionDetails.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            DescriptionDetails.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            DescriptionDetails.BorderWidth = 1F;
            DescriptionDetails.Font = new DXFont("Times New Roman", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            DescriptionDetails.Name = "DescriptionDetails";
            DescriptionDetails.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // DescriptionHeader
            // 
            DescriptionHeader.BackColor = Color.FromArgb(212, 212, 212);
            DescriptionHeader.BorderColor = Color.White;
            DescriptionHeader.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            DescriptionHeader.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            DescriptionHeader.BorderWidth = 1F;
            DescriptionHeader.Font = new DXFont("Times New Roman", 9F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            DescriptionHeader.Name = "DescriptionHeader";
            DescriptionHeader.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            DescriptionHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // FooterStyle
            // 
            FooterStyle.BackColor = Color.FromArgb(255, 140, 0);
            FooterStyle.Font = new DXFont("Times New Roman", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            FooterStyle.Name = "FooterStyle";
            // 
            // HeaderStyle
            // 
            HeaderStyle.BackColor = Color.FromArgb(85, 101, 138);
            HeaderStyle.Font = new DXFont("Times New Roman", 9F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            HeaderStyle.ForeColor = Color.White;
            HeaderStyle.Name = "HeaderStyle";
            HeaderStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // pcCompanyAddr1
            // 
            pcCompanyAddr1.Description = "Parameter1";
            pcCompanyAddr1.Name = "pcCompanyAddr1";
            pcCompanyAddr1.Visible = false;
            // 
            // pcCompanyAddr2
            // 
            pcCompanyAddr2.Description = "Parameter1";
            pcCompanyAddr2.Name = "pcCompanyAddr2";
            pcCompanyAddr2.Visible = false;
            // 
            // pcCompanyAddr3
            // 
            pcCompanyAddr3.Description = "Parameter1";
            pcCompanyAddr3.Name = "pcCompanyAddr3";
            pcCompanyAddr3.Visible = false;
            // 
            // pcCompanyCitystatepin
            // 
            pcCompanyCitystatepin.Description = "Parameter1";
            pcCompanyCitystatepin.Name = "pcCompanyCitystatepin";
            pcCompanyCitystatepin.Visible = false;
            // 
            // pbRundate
            // 
            pbRundate.Description = "Parameter1";
            pbRundate.Name = "pbRundate";
            pbRundate.Type = typeof(bool);
            pbRundate.ValueInfo = "False";
            pbRundate.Visible = false;
            // 
            // pbRuntime
            // 
            pbRuntime.Description = "Parameter1";
            pbRuntime.Name = "pbRuntime";
            pbRuntime.Type = typeof(bool);
            pbRuntime.ValueInfo = "False";
            pbRuntime.Visible = false;
            // 
            // pbPageBreak
            // 
            pbPageBreak.Description = "Parameter1";
            pbPageBreak.Name = "pbPageBreak";
            pbPageBreak.Type = typeof(bool);
            pbPageBreak.ValueInfo = "False";
            pbPageBreak.Visible = false;
            // 
            // pcTranZeroPrint
            // 
            pcTranZeroPrint.Description = "Parameter1";
            pcTranZeroPrint.Name = "pcTranZeroPrint";
            pcTranZeroPrint.Visible = false;
            // 
            // pnClientList
            // 
            pnClientList.Description = "Parameter1";
            pnClientList.Name = "pnClientList";
            pnClientList.Type = typeof(int);
            pnClientList.ValueInfo = "0";
            pnClientList.Visible = false;
            // 
            // pnLedgerBal
            // 
            pnLedgerBal.Description = "Parameter1";
            pnLedgerBal.Name = "pnLedgerBal";
            pnLedgerBal.Type = typeof(int);
            pnLedgerBal.ValueInfo = "0";
            pnLedgerBal.Visible = false;
            // 
            // pcPreprinted
            // 
            pcPreprinted.Description = "Parameter1";
            pcPreprinted.Name = "pcPreprinted";
            pcPreprinted.Visible = false;
            // 
            // pnPreprintedLine
            // 
            pnPreprintedLine.Description = "Parameter1";
            pnPreprintedLine.Name = "pnPreprintedLine";
            pnPreprintedLine.Type = typeof(int);
            pnPreprintedLine.ValueInfo = "0";
            pnPreprintedLine.Visible = false;
            // 
            // FileName
            // 
            FileName.Description = "Parameter1";
            FileName.Name = "FileName";
            FileName.Visible = false;
            // 
            // NotesFileName
            // 
            NotesFileName.Description = "Parameter1";
            NotesFileName.Name = "NotesFileName";
            NotesFileName.Visible = false;
            // 
            // PrintBranchName
            // 
            PrintBranchName.Description = "Parameter1";
            PrintBranchName.Name = "PrintBranchName";
            PrintBranchName.Visible = false;
            // 
            // PrintFamilyName
            // 
            PrintFamilyName.Description = "Parameter1";
            PrintFamilyName.Name = "PrintFamilyName";
            PrintFamilyName.Visible = false;
            // 
            // pcStRegDate
            // 
            pcStRegDate.Description = "Parameter1";
            pcStRegDate.Name = "pcStRegDate";
            pcStRegDate.Visible = false;
            // 
            // ReportPDFPassword
            // 
            ReportPDFPassword.Description = "Parameter1";
            ReportPDFPassword.Name = "ReportPDFPassword";
            ReportPDFPassword.Type = typeof(int);
            ReportPDFPassword.ValueInfo = "0";
            ReportPDFPassword.Visible = false;
            // 
            // EmailParam
            // 
            EmailParam.Description = "EmailParam";
            EmailParam.Name = "EmailParam";
            EmailParam.Visible = false;
            // 
            // FilePath
            // 
            FilePath.Name = "FilePath";
            FilePath.Visible = false;
            // 
            // QueryParameters
            // 
            QueryParameters.Description = "Parameter1";
            QueryParameters.Name = "QueryParameters";
            QueryParameters.Visible = false;
            // 
            // pReportOutput
            // 
            pReportOutput.Description = "Parameter1";
            pReportOutput.Name = "pReportOutput";
            pReportOutput.Visible = false;
            // 
            // pISCLIENTWISEPDF
            // 
            pISCLIENTWISEPDF.Description = "Parameter1";
            pISCLIENTWISEPDF.Name = "pISCLIENTWISEPDF";
            pISCLIENTWISEPDF.Type = typeof(bool);
            pISCLIENTWISEPDF.ValueInfo = "False";
            pISCLIENTWISEPDF.Visible = false;
            // 
            // RptMobileClientTransactionSt
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin, GroupHeader1, GroupHeader2, GroupHeader3, GroupHeader5, GroupHeader6, GroupFooter1, GroupFooter3, PageFooter, GroupFooter2, GroupHeader4 });
            BorderColor = Color.White;
            Margins = new DXMargins(12F, 24F, 84F, 11F);
            PageHeight = 1169;
            PageWidth = 827;
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { pcCompanyName, pcCompanyAddr1, pcCompanyAddr2, pcCompanyAddr3, pcCompanyCitystatepin, pcFromDate, pcToDate, pbRundate, pbRuntime, pbPageBreak, pcTranZeroPrint, pnClientList, pnLedgerBal, pcPreprinted, pnPreprintedLine, FileName, NotesFileName, PrintBranchName, PrintFamilyName, pcCompanytelfaxmail, pcStRegNo, pcStRegDate, ReportPDFPassword, EmailParam, FilePath, QueryParameters, pcReportNotes, ReportName, pReportOutput, pISCLIENTWISEPDF });
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1, AlternetRow, xrControlStyle2, GroupHeader, EvenRow, DescriptionDetails, DescriptionHeader, FooterStyle, HeaderStyle });
            Version = "17.2";
            ((System.ComponentModel.ISupportInitialize)(xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
