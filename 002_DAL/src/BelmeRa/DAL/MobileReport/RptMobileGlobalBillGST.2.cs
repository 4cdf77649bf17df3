/*
 * Builds a client's bill report and then produces output according to the requested output type.
 * CreateDocument reads the GlobalBillSC query parameters and adjusts the header for a logo or for
 * preprinted stationery. It hides optional cells, binds the detail bands to their child
 * collections and attaches the BeforePrint and summary handlers. Only then does it build the
 * pages, write a digital file or export PDFs. During generation the handlers run band by band. The
 * ledger band stores the current client in _CurrentClient, which the tax cells read. The
 * carry-forward cells split the final Cr/Dr balance into TxtDr/TxtCr, and the ledger summaries
 * then add those values to their totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.UI;
using System.IO;
using Model;
using Model.Reports;
namespace BelmeRa.DAL.MobileReport
{
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Holds this report instance once CreateDocument has run.
        /// </summary>
        private XtraReport mXtraReport = null;
        /// <summary>
        /// Receives the client BOID tagged on xrMainClbo when that label is placed on a page; it is
        /// set only when dual printing is on.
        /// </summary>
        private string mBOID = null;
        private string minvno = null;
        /// <summary>
        /// Copied from the query parameters' Count at the start of CreateDocument.
        /// </summary>
        private int Count = 0;
        /// <summary>
        /// Logo stream given to the second constructor; it is drawn only when the bill is not
        /// preprinted and the stream is non-empty.
        /// </summary>
        private System.IO.MemoryStream mLogo = null;
        private System.ComponentModel.IContainer components = null;
        public RptMobileGlobalBillGST()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The stream is kept as given, and Image.FromStream reads from it for the life of the
        /// image, so the caller must keep it open until output is finished.
        /// </summary>
        public RptMobileGlobalBillGST(System.IO.MemoryStream vLogo)
        {
            InitializeComponent();
            mLogo = vLogo;
        }
        public override void CreateDocument(bool buildPagesInBackground)
        {
            try
            {
                // If QueryParameters is missing or holds another type, the cast yields null and
                // the next line throws a NullReferenceException. That exception is not a
                // CustomException, so it passes straight out of the catch below.
                GlobalBillSC _WhereCondition = base.Parameters["QueryParameters"].Value as GlobalBillSC;

                mXtraReport = this;
                Count = _WhereCondition.Count;
                
                // Plain paper draws the logo; preprinted stationery blanks every company field and
                // the divider line, so the stationery's own header shows through.
                if (!Convert.ToBoolean(base.Parameters["p_bPreprinted"].Value))
                {
                    if (mLogo != null && mLogo.Length > 0)
                        lblnLogo.Image = Image.FromStream(mLogo);
                }
                else
                {
                    
                    pcCompanyAddr1.Value = string.Empty;
                    pcCompanyAddr2.Value = string.Empty;
                    pcCompanyAddr3.Value = string.Empty;
                    pcCompanyCitystatepin.Value = string.Empty;
                    p_cCompanyfax.Value = string.Empty;
                    pcCompanyName.Value = string.Empty;
                    pcCompanytelfaxmail.Value = string.Empty;
                    pcStRegDate.Value = string.Empty;
                    pcStRegNo.Value = string.Empty;
                    
                    xrLine8.Visible = false;
                    lblnLogo.ImageUrl = null;
                    // A positive p_nReportTop sets the header height to clear the printed area;
                    // for example, 120 makes the page header 120 units tall, while zero or a
                    // negative value keeps the designed height.
                    if (Convert.ToInt32(base.Parameters["p_nReportTop"].Value) > 0)
                        PageHeader.HeightF = Convert.ToInt32(base.Parameters["p_nReportTop"].Value);
                    
                }
                // Without the run-date option, both the captions and the page-info date and time
                // are hidden.
                if (!Convert.ToBoolean(base.Parameters["pbRundate"].Value))
                {
                    xrlblRunDateHd.Text = string.Empty;
                    xrPageInfodate.Visible = false;
                    xrlblRunTimeHd.Text = string.Empty;
                    xrPageInfotime.Visible = false;
                }
                
                xrLabel6.Text = _WhereCondition.CFinancialFootNote;
              
                // Dual printing attaches a pair of handlers. BeforePrint tags the label with the
                // row's CCLIENTBOID, and PrintOnPage copies that tag into mBOID. Convert.ToUInt32
                // throws on a negative value.
                if (Convert.ToUInt32(DualPrinting.Value) == 1)
                {
                    this.AfterPrint += new EventHandler(RptGlobBillGr_AfterPrint);
                    this.xrMainClbo.BeforePrint += new System.Drawing.Printing.PrintEventHandler(xrMainClbo_BeforePrint);
                    this.xrMainClbo.PrintOnPage += new PrintOnPageEventHandler(xrMainClbo_PrintOnPage);
                }
                // For PDF outputs, each detail band is bound to a child-collection property of the
                // GlobalBillMainSC rows by name. A name that does not match a property leaves that
                // band without data.
                if (_WhereCondition.REPORTOUTPUTTYPE == ReportOutputType.PDF || _WhereCondition.REPORTOUTPUTTYPE == ReportOutputType.BothPDFandPrint)
                {
                    _GlobalBillMainSC = this.DataSource as List<GlobalBillMainSC>;
                    TransactAllDetail.DataMember = "ReportALLTranscationSC";
                    BillFirstPageDetail.DataMember = "ReportGlobalBillFirstPageSC";
                    HoldingDetail.DataMember = "ReportGlobalHoldingSC";
                    FinanceStDetail.DataMember = "ReportGlobalLedgerSC";
                    BillSummaryDetail.DataMember = "ReportGlobalSummarySC";
                    TransactOnlyDetail.DataMember = "ReportTranscationOnlySC";
                    LedgerDetail.DataMember = "ReportGlobalAccountingInfo";
                }
                if (_WhereCondition.IsPRIDERA)
                {
                    xrTableCell258.Text = null;
                }
                
                // The acknowledgement footer follows p_bAcknowledge directly.
                if ((bool)p_bAcknowledge.Value)
                    GroupFooterFirstBillCilentAckknowledge.Visible = true;
                else
                    GroupFooterFirstBillCilentAckknowledge.Visible = false;

                // Either flag hides the ledger band before generation starts;
                // LedgerDetail_BeforePrint then decides visibility for each client.
                if (Convert.ToBoolean(p_bDebitBal.Value) || (bool)p_bFinanForHoldTran.Value)
                    LedgerDetail.Visible = false;
                // Only the exact value "N" hides the branch cells. Clearing the text and the
                // background as well leaves no empty shaded box.
                if (Convert.ToString(p_cDispBranchName.Value) == "N")
                {
                    xrTableCell104.BackColor = System.Drawing.Color.Transparent;
                    xrTableCell105.BackColor = System.Drawing.Color.Transparent;
                    xrTableCell104.Text = null;
                    xrTableCell105.Text = null;
                    xrTableCell104.Visible = false;
                    xrTableCell105.Visible = false;
                }
                if (Convert.ToString(p_cDispFamilyName.Value) == "N")
                {
                    xrTableCell106.BackColor = System.Drawing.Color.Transparent;
                    xrTableCell107.BackColor = System.Drawing.Color.Transparent;
                    xrTableCell106.Text = null;
                    xrTableCell107.Text = null;
                    xrTableCell106.Visible = false;
                    xrTableCell107.Visible = false;
                }
                // When both the branch and family names are hidden, the whole group header is
                // dropped rather than printed blank.
                if (Convert.ToString(p_cDispFamilyName.Value) == "N" && Convert.ToString(p_cDispBranchName.Value) == "N")
                    GroupHeader7.Visible = false;

                // These handlers must be attached before the pages are built or exported below,
                // because those calls raise the events. TxtDr uses TxtCr_BeforePrint, and both
                // ledger summary cells share one handler that branches on the control name.
                xrTableCell133.BeforePrint += new System.Drawing.Printing.PrintEventHandler(xrTableCell133_BeforePrint);
                txtCarryForward.BeforePrint += new System.Drawing.Printing.PrintEventHandler(txtCarryForward_BeforePrint);
                TxtDr.BeforePrint += new System.Drawing.Printing.PrintEventHandler(TxtCr_BeforePrint);
                xrFinanceStSumDrAmt1.SummaryCalculated += new TextFormatEventHandler(xrFinanceStSumCrAmt1_SummaryCalculated);
                xrFinanceStSumCrAmt1.SummaryCalculated += new TextFormatEventHandler(xrFinanceStSumCrAmt1_SummaryCalculated);
                LedgerDetail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(LedgerDetail_BeforePrint);
                GroupFooter2.BeforePrint += new System.Drawing.Printing.PrintEventHandler(GroupFooter2_BeforePrint);
                BillFirstPageDetail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(BillFirstPageDetail_BeforePrint);
                TransactOnlyDetail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(TransactOnlyDetail_BeforePrint);
                BillSummaryDetail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(BillSummaryDetail_BeforePrint);
                FinanceStDetail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(FinanceStDetail_BeforePrint);
                TransactAllDetail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(TransactAllDetail_BeforePrint);
                HoldingDetail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(HoldingDetail_BeforePrint);
                GroupHeader4.BeforePrint += new System.Drawing.Printing.PrintEventHandler(GroupHeader4_BeforePrint);
                GroupFooterBillFirstPageFee.BeforePrint += new System.Drawing.Printing.PrintEventHandler(GroupFooterBillFirstPageFee_BeforePrint);
                xrInvno.BeforePrint += new System.Drawing.Printing.PrintEventHandler(xrInvno_BeforePrint);
                this.xrTableCell114.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrTableCell114_BeforePrint);
                // Dispatch on output type. TXT returns without building pages, PDF builds them,
                // CSV writes the digital file, and BothPDFandPrint exports PDFs. Any other type
                // builds nothing.
                if (_WhereCondition.REPORTOUTPUTTYPE == ReportOutputType.TXT)
                {
                    return;
                }
                else if (_WhereCondition.REPORTOUTPUTTYPE == ReportOutputType.PDF)
                {
                    base.CreateDocument(buildPagesInBackground);
                }
                else if (_WhereCondition.REPORTOUTPUTTYPE == ReportOutputType.CSV)
                    CreateDigitalFile();
                else if (_WhereCondition.REPORTOUTPUTTYPE == ReportOutputType.BothPDFandPrint)
                {
                    // A combined export writes one file named from the parameters: FilePath
                    // "C:\Bills" and FileName "Bill01" give "C:\Bills\Bill01.pdf". Otherwise one
                    // PDF is written per client.
                    if (!_WhereCondition.ISCLIENTWISEPDF)
                    {
                        string pdfExportOptionspath = string.Format("{0}\\{1}.pdf", FilePath.Value, FileName.Value);
                        base.ExportToPdf(pdfExportOptionspath);
                    }
                    else
                        CreateClientWisePDF();
                }
            }
            catch (CustomException ex)
            {
                // Only CustomException is rewrapped here; any other exception propagates
                // unchanged.
                throw new CustomException(ex);
            }
            return;
        }
        /// <summary>
        /// PrintOnPage fires after BeforePrint has stored the BOID in the tag, so mBOID ends up
        /// holding the BOID of the last client placed on a page.
        /// </summary>
        private void xrMainClbo_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            mBOID = Convert.ToString(((XRLabel)sender).Tag);
        }
        private void xrMainClbo_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((XRLabel)sender).Tag = GetCurrentColumnValue("CCLIENTBOID");
        }
        private void RptGlobBillGr_AfterPrint(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The cell's bound text is parsed as a number before it is replaced, so non-numeric text
        /// throws a FormatException. For example, type "Buy" with -12.5 prints "Buy  12.500", zero
        /// prints "Buy  NIL", and a row whose ISIN cell reads "Additional Charges" prints nothing.
        /// </summary>
        private void xrTableCell133_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            double value = Math.Abs(Convert.ToDouble(xrTableCell133.Text));
            if (xrTranAllIsin1.Text.Trim() == "Additional Charges")
                xrTableCell133.Text = string.Empty;
            else
                xrTableCell133.Text = string.Format("{0}  {1}", xrTranAllTransactionType1.Text, value == 0 ? "NIL" : string.Format("{0:0.000;-0.000; }", value));
        }
        /// <summary>
        /// Sums NBILLVALUE over the current client's first-page rows with fee code 998. Rows of
        /// 0.30 and 0.20 print "0.50". The third format section prints a zero total as a blank, so
        /// a client with no such rows shows " ".
        /// </summary>
        private void xrRoundOff_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                XRTableCell _xrControl = (XRTableCell)sender;
                _xrControl.Text = " ";
                if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                    _xrControl.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 998).Sum(x => x.NBILLVALUE));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern for fee code 900, but any exception is swallowed and the cell keeps " ".
        /// </summary>
        private void xrTranOnlyServicetaxIamt1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                XRTableCell _xrControl = (XRTableCell)sender;
                _xrControl.Text = " ";
                if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                    _xrControl.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 900).Sum(x => x.NBILLVALUE));
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Fee code 901. Unlike the 900 handler, this one has no try block, so an exception here
        /// propagates.
        /// </summary>
        private void xrTranOnlyServicetaxIIamt1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTableCell _xrControl = (XRTableCell)sender;
            _xrControl.Text = " ";
            if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                _xrControl.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 901).Sum(x => x.NBILLVALUE));
        }
        /// <summary>
        /// Fee code 902, with the same blank-on-zero format.
        /// </summary>
        private void xrTranOnlyServicetaxIIIamt1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTableCell _xrControl = (XRTableCell)sender;
            _xrControl.Text = " ";
            if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                _xrControl.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 902).Sum(x => x.NBILLVALUE));
        }
        /// <summary>
        /// Fee code 903, with the same blank-on-zero format.
        /// </summary>
        private void xrTranOnlyServicetaxIVamt1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTableCell _xrControl = (XRTableCell)sender;
            _xrControl.Text = " ";
            if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                _xrControl.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 903).Sum(x => x.NBILLVALUE));
        }
        /// <summary>
        /// Fee code 904, with the same blank-on-zero format.
        /// </summary>
        private void xrTranOnlyServicetaxVamt1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTableCell _xrControl = (XRTableCell)sender;
            _xrControl.Text = " ";
            if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                _xrControl.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 904).Sum(x => x.NBILLVALUE));
        }
        /// <summary>
        /// Grand total: the six fee codes above plus every NCharge in ReportTranscationOnlySC. Fee
        /// rows of 9.00 and charges of 50.00 print "59.00". The plain "0.00" format prints zero as
        /// "0.00", not a blank. A null ReportTranscationOnlySC adds no charges.
        /// </summary>
        private void xrTranOnlyServicetaxGrqty1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTableCell _xrControl = (XRTableCell)sender;
            _xrControl.Text = " ";
            if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
            {
                double VSum = _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 900 || x.NFEESCODE == 901 || x.NFEESCODE == 902 || x.NFEESCODE == 903 || x.NFEESCODE == 904 || x.NFEESCODE == 998).Sum(x => x.NBILLVALUE);
                _xrControl.Text = string.Format("{0:0.00}", (VSum + (_CurrentClient.ReportTranscationOnlySC == null ? 0 : _CurrentClient.ReportTranscationOnlySC.Sum(x => x.NCharge))));
            }
        }
        /// <summary>
        /// Clears both amount cells, then captions the carry-forward row with the last two
        /// characters of the final balance. For example, "1500.00Dr" gives "By Balance C/F ( Dr.
        /// Balance)". Text shorter than two characters throws.
        /// </summary>
        private void txtCarryForward_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTableCell _xrControl = (XRTableCell)sender;
            TxtCr.Text = " ";
            TxtDr.Text = " ";
            if (_xrControl != null)
            {
                if (!string.IsNullOrWhiteSpace(xrFinalCrDr.Text))
                    txtCarryForward.Text = string.Format("By Balance C/F ( {0}. Balance)", xrFinalCrDr.Text.Substring(xrFinalCrDr.Text.Length - 2, 2));
            }
        }
        /// <summary>
        /// Attached to TxtDr. It moves the final balance to the opposite column so the
        /// carry-forward entry offsets it: "1500.00Cr" puts "1500.00" in TxtDr, and a Dr balance
        /// goes to TxtCr. "Cr" is checked first. The carry-forward caption is left as
        /// txtCarryForward's handler set it.
        /// </summary>
        private void TxtCr_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRTableCell _xrControl = (XRTableCell)sender;
            if (_xrControl != null)
            {
                _xrControl.Text = string.Empty;
                if (xrFinalCrDr.Text.Contains("Cr"))
                {
                    TxtDr.Text = xrFinalCrDr.Text.Substring(0, xrFinalCrDr.Text.Length - 2);
                    TxtCr.Text = " ";
                }
                else if (xrFinalCrDr.Text.Contains("Dr"))
                {
                    TxtCr.Text = xrFinalCrDr.Text.Substring(0, xrFinalCrDr.Text.Length - 2);
                    TxtDr.Text = " ";
                }
            }
        }
        /// <summary>
        /// Adds the carry-forward amount from TxtDr or TxtCr to the matching column's calculated
        /// total and formats the result to two decimals. For example, TxtDr "1500.00" with a
        /// summary of "250.5" gives "1750.50". Any text that cannot be parsed blanks the cell.
        /// </summary>
        private void xrFinanceStSumCrAmt1_SummaryCalculated(object sender, TextFormatEventArgs e)
        {
            try
            {
                XRTableCell _xrControl = (XRTableCell)sender;
                if (_xrControl != null)
                {
                    if (_xrControl.Name == "xrFinanceStSumDrAmt1")
                        e.Text = !string.IsNullOrWhiteSpace(TxtDr.Text) ? Convert.ToString(Convert.ToDouble(TxtDr.Text) + (string.IsNullOrWhiteSpace(e.Text) ? 0 : Convert.ToDouble(e.Text))) : e.Text;
                    else if (_xrControl.Name == "xrFinanceStSumCrAmt1")
                        e.Text = !string.IsNullOrWhiteSpace(TxtCr.Text) ? Convert.ToString(Convert.ToDouble(TxtCr.Text) + (string.IsNullOrWhiteSpace(e.Text) ? 0 : Convert.ToDouble(e.Text))) : e.Text;
                    e.Text = string.Format("{0:0.00}", Convert.ToDouble(e.Text));
                }
            }
            catch (Exception)
            {
                e.Text = string.Empty;
            }
        }
        private void LedgerDetail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DetailReportBand _DetailReportBand = (DetailReportBand)sender;
            // Stores the row in _CurrentClient, which the tax and total cell handlers read.
            _CurrentClient = GetCurrentRow() as GlobalBillMainSC;
            if ((bool)p_bPageEject.Value)
                LedgerDetail.PageBreak = PageBreak.AfterBand;
            else
                LedgerDetail.PageBreak = PageBreak.None;

            // Hidden when the client has neither a bill nor a holding BOID and p_bFinanForHoldTran
            // is set. The single & evaluates every operand.
            if (string.IsNullOrWhiteSpace(_CurrentClient.CBILLCLBOID) & string.IsNullOrWhiteSpace(_CurrentClient.CHOLDCLBOID) & (bool)p_bFinanForHoldTran.Value)
                LedgerDetail.Visible = false;
            else
            {
                // With the debit-balance option, a total of zero or less hides the ledger.
                if ((bool)p_bDebitBal.Value && _CurrentClient.TOTAL <= 0)
                {
                    LedgerDetail.Visible = false;
                }
                else
                {
                    // A client with no bill BOID gets the ledger only if at least one of the
                    // previous, pay or other balances is non-zero and the total is positive.
                    if (string.IsNullOrWhiteSpace(_CurrentClient.CBILLCLBOID))
                    {
                        if (_CurrentClient.NPREVBAL == 0 & _CurrentClient.NPAYBAL == 0 & _CurrentClient.NOTHERBAL == 0)
                            LedgerDetail.Visible = false;
                        else
                        {
                            if (_CurrentClient.TOTAL > 0)
                                LedgerDetail.Visible = true;
                            else
                                LedgerDetail.Visible = false;
                        }
                    }
                    else
                    {

                        // With p_bPrintAllAC off, Visible is left unchanged, so it keeps the value
                        // set for the previous client or in CreateDocument.
                        if ((bool)p_bPrintAllAC.Value)
                        {
                            if ((bool)p_bFinancialSt.Value)
                            {
                                if (_CurrentClient.CBILLCLBOID.Trim().Length > 0 & _CurrentClient.TOTAL <= 0)
                                    _DetailReportBand.Visible = false;
                                else if (_CurrentClient.CBILLCLBOID.Trim().Length > 0)
                                {
                                    // A billed client prints the ledger here only when it has no
                                    // first-page bill rows.
                                    if (_CurrentClient.ReportGlobalBillFirstPageSC == null)
                                        LedgerDetail.Visible = true;
                                    else
                                        LedgerDetail.Visible = false;
                                }
                                else
                                    LedgerDetail.Visible = false;
                            }
                            else
                            {
                                if (_CurrentClient.CBILLCLBOID.Trim().Length > 0)
                                {
                                    if (_CurrentClient.ReportGlobalBillFirstPageSC == null)
                                        LedgerDetail.Visible = true;
                                    else
                                        LedgerDetail.Visible = false;
                                }
                                else
                                {
                                    if (_CurrentClient.CBILLCLBOID.Trim().Length == 0)
                                        LedgerDetail.Visible = true;
                                    else
                                        LedgerDetail.Visible = false;
                                }
                            }

                        }
                    }
                }
            }

        }
        private void GroupFooter2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The account-info footer follows p_bAccountInfo for every group.
            if ((bool)p_bAccountInfo.Value)
                GroupFooter2.Visible = true;
            else
                GroupFooter2.Visible = false;
        }
        private void BillFirstPageDetail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Page eject starts a new page after each first-page bill band.
            if ((bool)p_bPageEject.Value)
                BillFirstPageDetail.PageBreak = PageBreak.AfterBand;
            else
                BillFirstPageDetail.PageBreak = PageBreak.None;
        }
        private void xrTableCell114_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The caption is reset for every row; a bill number of "0" blanks both the caption and
            // the number.
            xrTableCell114.Text = "Bill No";
            if (xrTableCell115.Text == "0")
            {
                xrTableCell114.Text = " ";
                xrTableCell115.Text = " ";
            }
        }

        private void TransactOnlyDetail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Page eject also applies after each transactions-only band.
            if ((bool)p_bPageEject.Value)
                TransactOnlyDetail.PageBreak = PageBreak.AfterBand;
            else
                TransactOnlyDetail.PageBreak = PageBreak.None;
        }
        private void BillSummaryDetail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Page eject also applies after each bill summary band.
            if ((bool)p_bPageEject.Value)
                BillSummaryDetail.PageBreak = PageBreak.AfterBand;
            else
                BillSummaryDetail.PageBreak = PageBreak.None;
        }
        private void FinanceStDetail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Page eject also applies after each financial statement band.
            if ((bool)p_bPageEject.Value)
                FinanceStDetail.PageBreak = PageBreak.AfterBand;
            else
                FinanceStDetail.PageBreak = PageBreak.None;
        }
    }
}
