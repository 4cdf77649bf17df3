/*
 * Prints each client's depository bill and routes it to one of four outputs. CreateDocument reads
 * the GlobalBillSC from the QueryParameters parameter and applies the print options by blanking
 * header values and hiding cells. It then binds each detail band to a list on the client row and
 * wires the BeforePrint, PrintOnPage and SummaryCalculated handlers, all before choosing the
 * output. During page building, LedgerDetail_BeforePrint stores the current row in _CurrentClient,
 * which the fee-total cells read. The carry-forward, TxtDr/TxtCr and ledger-sum handlers pass the
 * closing balance between cells through their Text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;

namespace BelmeRa.DAL.MobileReport
{
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
        #region "variable declaration"
        /// <summary>
        /// Set to this instance at the start of CreateDocument.
        /// </summary>
        private XtraReport mXtraReport = null;
        #region "variable declaration"
        /// <summary>
        /// Written by the PrintOnPage handler when DualPrinting is 1, so it holds the client BOID
        /// of the label last placed on a page.
        /// </summary>
        private string mBOID = null;
        private string minvno = null;
        /// <summary>
        /// Copied from GlobalBillSC.Count on every CreateDocument call.
        /// </summary>
        private int Count = 0;
        /// <summary>
        /// Logo stream from the second constructor. It is read only in CreateDocument, and only
        /// when the report is not preprinted and the stream is non-empty. Image.FromStream needs
        /// the stream kept open while the image is in use, so the caller must not dispose it early.
        /// </summary>
        System.IO.MemoryStream mLogo = null;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #endregion

        #region "ReportMethod"
        /// <summary>
        /// Builds the report without a logo, so the logo cell stays as designed.
        /// </summary>
        public RptMobileGlobalBillGST()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Keeps the caller's stream itself. The image is created from it later, when
        /// CreateDocument runs.
        /// </summary>
        public RptMobileGlobalBillGST(System.IO.MemoryStream vLogo)
        {
            InitializeComponent();
            mLogo = vLogo;
        }

        /// <summary>
        /// QueryParameters must hold a GlobalBillSC; any other value gives null and the first
        /// member access throws. All layout changes and handler subscriptions come before the
        /// output branch, because bands are laid out only when the document is generated.
        /// </summary>
        public override void CreateDocument(bool buildPagesInBackground)
        {
            try
            {
                GlobalBillSC objGlobalBill = this.Parameters["QueryParameters"].Value as GlobalBillSC;
                mXtraReport = this;
                Count = objGlobalBill.Count;

                if (!Convert.ToBoolean(this.Parameters["p_bPreprinted"].Value))
                {
                    //Logo Part
                    if (mLogo != null && mLogo.Length > 0)
                        lblnLogo.Image = Image.FromStream(mLogo);
                }
                else
                {
                    // Preprinted stationery carries its own header, so every company value is
                    // blanked, the divider line hidden and the logo image dropped.
                    pcCompanyAddr1.Value = string.Empty;
                    pcCompanyAddr2.Value = string.Empty;
                    pcCompanyAddr3.Value = string.Empty;
                    pcCompanyCitystatepin.Value = string.Empty;
                    p_cCompanyfax.Value = string.Empty;
                    pcCompanyName.Value = string.Empty;
                    pcCompanytelfaxmail.Value = string.Empty;
                    pcStRegDate.Value = string.Empty;
                    pcStRegNo.Value = string.Empty;
                    this.xrLine8.Visible = false;
                    lblnLogo.ImageUrl = null;

                    // A positive p_nReportTop becomes the page header height; for example, 120
                    // makes PageHeader.HeightF 120. Zero or a negative value keeps the designed
                    // height.
                    if (Convert.ToInt32(this.Parameters["p_nReportTop"].Value) > 0)
                        PageHeader.HeightF = Convert.ToInt32(this.Parameters["p_nReportTop"].Value);
                }

                // With pbRundate off, both captions are emptied and the date and time page-info
                // controls hidden, so that corner prints nothing.
                if (!Convert.ToBoolean(this.Parameters["pbRundate"].Value))
                {
                    xrlblRunDateHd.Text = string.Empty;
                    xrPageInfodate.Visible = false;
                    xrlblRunTimeHd.Text = string.Empty;
                    xrPageInfotime.Visible = false;
                }
                xrLabel6.Text = objGlobalBill.CFinancialFootNote;
                // Only a DualPrinting value of 1 wires this pair. BeforePrint stores the row's
                // CCLIENTBOID in the label's Tag, and PrintOnPage later copies the Tag into mBOID,
                // so the BOID follows the page the label actually lands on.
                if (Convert.ToUInt32(this.DualPrinting.Value) == 1)
                {
                    xrMainClbo.BeforePrint += new BeforePrintEventHandler(xrMainClbo_BeforePrint);
                    xrMainClbo.PrintOnPage += new PrintOnPageEventHandler(xrMainClbo_PrintOnPage);
                }

                if (objGlobalBill.REPORTOUTPUTTYPE == ReportOutputType.PdfStream || objGlobalBill.REPORTOUTPUTTYPE == ReportOutputType.PdfFile)
                {
                    // The as-cast yields null when the data source is not a List of
                    // GlobalBillMainSC. The DataMember names below must match list properties of
                    // those rows. The Data output never reaches this block, so its bands keep
                    // their designed members.
                    _GlobalBillMainSC = base.DataSource as List<GlobalBillMainSC>;

                    //client wise (start)
                    TransactAllDetail.DataMember = "ReportALLTranscationSC";
                    BillFirstPageDetail.DataMember = "ReportGlobalBillFirstPageSC";
                    HoldingDetail.DataMember = "ReportGlobalHoldingSC";
                    FinanceStDetail.DataMember = "ReportGlobalLedgerSC";
                    BillSummaryDetail.DataMember = "ReportGlobalSummarySC";
                    TransactOnlyDetail.DataMember = "ReportTranscationOnlySC";
                    LedgerDetail.DataMember = "ReportGlobalAccountingInfo";
                    //client wise (end)
                }

                if (objGlobalBill.IsPRIDERA)
                {
                    // Clears this cell's text whenever IsPRIDERA is set.
                    xrTableCell258.Text = null;
                }
                // The acknowledgement footer follows p_bAcknowledge directly. The cast throws if
                // the value is not a bool.
                if ((bool)p_bAcknowledge.Value)
                    GroupFooterFirstBillCilentAckknowledge.Visible = true;
                else
                    GroupFooterFirstBillCilentAckknowledge.Visible = false;

                // LedgerDetail starts hidden when either option is on. LedgerDetail_BeforePrint
                // then sets its visibility for each client row.
                if (Convert.ToBoolean(p_bDebitBal.Value) || (bool)p_bFinanForHoldTran.Value)
                    LedgerDetail.Visible = false;

                // Only the exact value "N" hides the branch cells. Back colour, text and
                // visibility are all cleared so no empty shaded box remains.
                if (Convert.ToString(p_cDispBranchName.Value) == "N")
                {
                    this.xrTableCell104.BackColor = System.Drawing.Color.Transparent;
                    this.xrTableCell105.BackColor = System.Drawing.Color.Transparent;
                    this.xrTableCell104.Text = null;
                    this.xrTableCell105.Text = null;
                    xrTableCell104.Visible = false;
                    xrTableCell105.Visible = false;
                }
                if (Convert.ToString(p_cDispFamilyName.Value) == "N")
                {
                    this.xrTableCell106.BackColor = System.Drawing.Color.Transparent;
                    this.xrTableCell107.BackColor = System.Drawing.Color.Transparent;
                    this.xrTableCell106.Text = null;
                    this.xrTableCell107.Text = null;
                    xrTableCell106.Visible = false;
                    xrTableCell107.Visible = false;
                }
                // The group header is hidden only when both name options are "N". With just one
                // off, the other pair still prints under it.
                if (Convert.ToString(p_cDispFamilyName.Value) == "N" && Convert.ToString(p_cDispBranchName.Value) == "N")
                    GroupHeader7.Visible = false;

                xrTableCell133.BeforePrint += new BeforePrintEventHandler(xrTableCell133_BeforePrint);
                txtCarryForward.BeforePrint += new BeforePrintEventHandler(txtCarryForward_BeforePrint);
                // TxtDr's BeforePrint runs TxtCr_BeforePrint, which fills both TxtDr and TxtCr
                // from xrFinalCrDr. Both ledger sum cells share one SummaryCalculated handler that
                // tells them apart by Name.
                TxtDr.BeforePrint += new BeforePrintEventHandler(TxtCr_BeforePrint);
                xrFinanceStSumDrAmt1.SummaryCalculated += new TextFormatEventHandler(xrFinanceStSumCrAmt1_SummaryCalculated);
                xrFinanceStSumCrAmt1.SummaryCalculated += new TextFormatEventHandler(xrFinanceStSumCrAmt1_SummaryCalculated);
                LedgerDetail.BeforePrint += new BeforePrintEventHandler(LedgerDetail_BeforePrint);
                GroupFooter2.BeforePrint += new BeforePrintEventHandler(GroupFooter2_BeforePrint);
                BillFirstPageDetail.BeforePrint += new BeforePrintEventHandler(BillFirstPageDetail_BeforePrint);
                TransactOnlyDetail.BeforePrint += new BeforePrintEventHandler(TransactOnlyDetail_BeforePrint);
                BillSummaryDetail.BeforePrint += new BeforePrintEventHandler(BillSummaryDetail_BeforePrint);
                FinanceStDetail.BeforePrint += new BeforePrintEventHandler(FinanceStDetail_BeforePrint);
                TransactAllDetail.BeforePrint += new BeforePrintEventHandler(TransactAllDetail_BeforePrint);
                HoldingDetail.BeforePrint += new BeforePrintEventHandler(HoldingDetail_BeforePrint);
                GroupHeader4.BeforePrint += new BeforePrintEventHandler(GroupHeader4_BeforePrint);
                GroupFooterBillFirstPageFee.BeforePrint += new BeforePrintEventHandler(GroupFooterBillFirstPageFee_BeforePrint);
                xrInvno.BeforePrint += new BeforePrintEventHandler(xrInvno_BeforePrint);
                xrTableCell114.BeforePrint += new BeforePrintEventHandler(xrTableCell114_BeforePrint);

                // PdfStream builds the pages for the caller to use. Data hands off to
                // CreateDigitalFile. PdfFile writes one file from FilePath and FileName (FilePath
                // D:\Out and FileName Bill give D:\Out\Bill.pdf) unless ISCLIENTWISEPDF selects
                // CreateClientWisePDF.
                if (objGlobalBill.REPORTOUTPUTTYPE == ReportOutputType.PdfStream)
                {
                   
                    base.CreateDocument(buildPagesInBackground);
                }
                else if (objGlobalBill.REPORTOUTPUTTYPE == ReportOutputType.Data)
                {
                    CreateDigitalFile();
                }
                else if (objGlobalBill.REPORTOUTPUTTYPE == ReportOutputType.PdfFile)
                {
                    if (!objGlobalBill.ISCLIENTWISEPDF)
                    {
                        string pFileName = string.Format("{0}\\{1}.pdf", FilePath.Value, FileName.Value);
                        base.ExportToPdf(pFileName);
                    }
                    else
                        CreateClientWisePDF();
                }
            }
            catch (BelmeRa.Model.CustomException ex)
            {
                // Only CustomException is rewrapped in a new CustomException; every other
                // exception passes out unchanged.
                throw new BelmeRa.Model.CustomException(ex);
            }
        }

        #endregion

        #region "Events"
        private void xrMainClbo_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            mBOID = Convert.ToString((sender as XRLabel).Tag);
        }

        private void xrMainClbo_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            (sender as XRLabel).Tag = GetCurrentColumnValue("CCLIENTBOID");
        }

        /// <summary>
        /// Rewrites the cell's own amount as the transaction type followed by its absolute value to
        /// three decimals, or NIL for zero; for example, text -12.5 with type Dr becomes "Dr
        /// 12.500". The amount is parsed before the ISIN check, so the cell must hold a number even
        /// on rows whose ISIN reads "Additional Charges", which print blank.
        /// </summary>
        private void xrTableCell133_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double dAmt = Math.Abs(Convert.ToDouble(xrTableCell133.Text));
            if (xrTranAllIsin1.Text.Trim() == "Additional Charges")
                xrTableCell133.Text =  string.Empty;
            else
                xrTableCell133.Text = string.Format("{0}  {1}", xrTranAllTransactionType1.Text, dAmt == 0 ? "NIL" : string.Format("{0:0.000;-0.000; }", dAmt));
            
        }

        /// <summary>
        /// Totals NBILLVALUE over the current client's first-page rows whose NFEESCODE is 998. The
        /// third format section is a space, so a zero total, including no matching rows, prints
        /// blank, while -0.4 prints -0.40. A null list leaves the single space set first.
        /// </summary>
        private void xrRoundOff_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                XRTableCell objXrRoundoff = (XRTableCell)sender;
                objXrRoundoff.Text = " ";
                if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                    objXrRoundoff.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 998).Sum(x => x.NBILLVALUE));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same sum and format for NFEESCODE 900. Any exception, such as a null _CurrentClient, is
        /// caught and leaves the cell as a single space.
        /// </summary>
        private void xrTranOnlyServicetaxIamt1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                XRTableCell objxrTranOnlyServicetaxIamt1 = (XRTableCell)sender;
                objxrTranOnlyServicetaxIamt1.Text = " ";
                if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                    objxrTranOnlyServicetaxIamt1.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 900).Sum(x => x.NBILLVALUE));
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Same sum and format for NFEESCODE 901. There is no try block here, so an exception
        /// propagates out of the print.
        /// </summary>
        private void xrTranOnlyServicetaxIIamt1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            {
                XRTableCell objxrTranOnlyServicetaxIIamt1 = (XRTableCell)sender;
                objxrTranOnlyServicetaxIIamt1.Text = " ";
                if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                    objxrTranOnlyServicetaxIIamt1.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 901).Sum(x => x.NBILLVALUE));
            }
        }

        /// <summary>
        /// Same sum and format for NFEESCODE 902, with no exception handling.
        /// </summary>
        private void xrTranOnlyServicetaxIIIamt1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            {
                XRTableCell objxrTranOnlyServicetaxIIIamt1 = (XRTableCell)sender;
                objxrTranOnlyServicetaxIIIamt1.Text = " ";
                if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                    objxrTranOnlyServicetaxIIIamt1.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 902).Sum(x => x.NBILLVALUE));
            }
        }

        /// <summary>
        /// Same sum and format for NFEESCODE 903, with no exception handling.
        /// </summary>
        private void xrTranOnlyServicetaxIVamt1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            {
                XRTableCell objxrTranOnlyServicetaxIVamt1 = (XRTableCell)sender;
                objxrTranOnlyServicetaxIVamt1.Text = " ";
                if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                    objxrTranOnlyServicetaxIVamt1.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 903).Sum(x => x.NBILLVALUE));
            }
        }

        /// <summary>
        /// Same sum and format for NFEESCODE 904, with no exception handling.
        /// </summary>
        private void xrTranOnlyServicetaxVamt1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            {
                XRTableCell objxrTranOnlyServicetaxVamt1 = (XRTableCell)sender;
                objxrTranOnlyServicetaxVamt1.Text = " ";
                if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
                    objxrTranOnlyServicetaxVamt1.Text = string.Format("{0:0.00;-0.00; }", _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 904).Sum(x => x.NBILLVALUE));
            }
        }

        /// <summary>
        /// Grand total: NBILLVALUE for codes 900 to 904 and 998, plus every NCharge in
        /// ReportTranscationOnlySC. For example, 9.00 + 9.00 + 0.02 from the first page and 100 in
        /// charges gives "118.02".
        /// </summary>
        private void xrTranOnlyServicetaxGrqty1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            XRTableCell xrTranOnlyServicetaxGrqty1 = (XRTableCell)sender;
            xrTranOnlyServicetaxGrqty1.Text = " ";
            if (_CurrentClient.ReportGlobalBillFirstPageSC != null)
            {
                double dTotatltax = _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NFEESCODE == 900 || x.NFEESCODE == 901 || x.NFEESCODE == 902 || x.NFEESCODE == 903 || x.NFEESCODE == 904 || x.NFEESCODE == 998)
                    .Sum(x => x.NBILLVALUE);
                // The 0.00 format has no zero section, so a zero grand total prints 0.00, not
                // blank. A null ReportTranscationOnlySC adds nothing to the total.
                xrTranOnlyServicetaxGrqty1.Text = string.Format("{0:0.00}", dTotatltax + (_CurrentClient.ReportTranscationOnlySC == null ? 0 : _CurrentClient.ReportTranscationOnlySC.Sum(x => x.NCharge)));
            }
        }

        /// <summary>
        /// Resets TxtCr and TxtDr to a blank space, then names the closing side from the last two
        /// characters of xrFinalCrDr; for example, 1500.00Dr gives "By Balance C/F ( Dr. Balance)".
        /// An empty or whitespace balance leaves the caption as it was.
        /// </summary>
        private void txtCarryForward_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            XRTableCell obj = (XRTableCell)sender;
            TxtCr.Text = " ";
               
            TxtDr.Text = " ";
               
                if (obj != null)
                {
                        if (!string.IsNullOrWhiteSpace(xrFinalCrDr.Text))
                            txtCarryForward.Text = string.Format("By Balance C/F ( {0}. Balance)", xrFinalCrDr.Text.Substring(xrFinalCrDr.Text.Length - 2, 2));
                   
                }
        }
        /// <summary>
        /// Splits xrFinalCrDr into its amount and side, clearing the sender first. The
        /// carry-forward caption that txtCarryForward's handler set is kept.
        /// </summary>
        private void TxtCr_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            XRTableCell obj = (XRTableCell)sender;
            if (obj != null)
            {
                obj.Text = string.Empty;
                // Cr is tested first, and a Cr balance goes into TxtDr while a Dr balance goes
                // into TxtCr: 1500.00Dr puts 1500.00 in TxtCr and a space in TxtDr. Text with
                // neither suffix leaves both cells as they were.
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
        /// Adds the closing amount held in TxtDr or TxtCr to the matching column total. A blank
        /// cell or blank total counts as zero, so TxtCr 1500.00 with a total of 250.5 gives
        /// 1750.50.
        /// </summary>
        private void xrFinanceStSumCrAmt1_SummaryCalculated(object sender, TextFormatEventArgs e)
        {
            try
            {
                XRTableCell obj = (XRTableCell)sender;
                if (obj != null)
                {
                    if (obj.Name == "xrFinanceStSumDrAmt1")
                        e.Text = !string.IsNullOrWhiteSpace(TxtDr.Text) ? Convert.ToString(Convert.ToDouble(TxtDr.Text) + (string.IsNullOrWhiteSpace(e.Text) ? 0 : Convert.ToDouble(e.Text))) : e.Text;
                    else if (obj.Name == "xrFinanceStSumCrAmt1")
                        e.Text = !string.IsNullOrWhiteSpace(TxtCr.Text) ? Convert.ToString(Convert.ToDouble(TxtCr.Text) + (string.IsNullOrWhiteSpace(e.Text) ? 0 : Convert.ToDouble(e.Text))) : e.Text;
                    // Any parse failure, such as text with a suffix or grouping, lands in the
                    // catch and blanks the total.
                    e.Text = string.Format("{0:0.00}", Convert.ToDouble(e.Text));
                }
            }
            catch (Exception)
            {
                e.Text = string.Empty;
            }
        }



        private void LedgerDetail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DetailReportBand obj = (DetailReportBand)sender;
            // Sets the shared _CurrentClient that the fee-total cells read, so they see whichever
            // row was stored here last.
            _CurrentClient = base.GetCurrentRow() as GlobalBillMainSC;
            // With page eject on, every ledger entry except the first starts a new page.
            if (Convert.ToBoolean(p_bPageEject.Value))
                LedgerDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            else
                LedgerDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;

            // Both BOIDs blank with p_bFinanForHoldTran hides the ledger. With p_bDebitBal on, a
            // client whose TOTAL is zero or less is hidden too, so only debit balances print.
            if (string.IsNullOrWhiteSpace(_CurrentClient.CBILLCLBOID) & string.IsNullOrWhiteSpace(_CurrentClient.CHOLDCLBOID) & Convert.ToBoolean(p_bFinanForHoldTran.Value))
                LedgerDetail.Visible = false;
            else
            if (Convert.ToBoolean(p_bDebitBal.Value) && _CurrentClient.TOTAL <= 0)
                LedgerDetail.Visible = false;
            else
            {
               
                // A client without a bill BOID shows the ledger only if at least one of NPREVBAL,
                // NPAYBAL and NOTHERBAL is non-zero.
                if (string.IsNullOrWhiteSpace(_CurrentClient.CBILLCLBOID))
                {
                    if ((_CurrentClient.NPREVBAL == 0 & _CurrentClient.NPAYBAL == 0 & _CurrentClient.NOTHERBAL == 0))
                        LedgerDetail.Visible = false;
                    else
                        LedgerDetail.Visible = _CurrentClient.TOTAL > 0 ? true : false;
                }
                else
                {
                    
                    // With p_bPrintAllAC off, the ledger is hidden for this client.
                    if (Convert.ToBoolean(p_bPrintAllAC.Value))
                    {
                        if (Convert.ToBoolean(p_bFinancialSt.Value))
                        {
                            // A billed client with TOTAL of zero or less hides the whole band;
                            // otherwise the ledger shows only when it has no first-page list.
                            if (_CurrentClient.CBILLCLBOID.Trim().Length > 0 & _CurrentClient.TOTAL <= 0)
                                obj.Visible = false;
                            else if (_CurrentClient.CBILLCLBOID.Trim().Length > 0)
                            {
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
                            // The outer test already guarantees a non-blank CBILLCLBOID, so the
                            // ledger shows only when ReportGlobalBillFirstPageSC is null.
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
                    else
                        LedgerDetail.Visible = false;
                }
            }
        }

        /// <summary>
        /// The account-information footer follows p_bAccountInfo on every print of the group.
        /// </summary>
        private void GroupFooter2_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Convert.ToBoolean(p_bAccountInfo.Value))
                GroupFooter2.Visible = true;
            else
                GroupFooter2.Visible = false;
        }

        private void BillFirstPageDetail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
           // Page eject starts each bill first page on a new page, except the first entry.
           if (Convert.ToBoolean(p_bPageEject.Value))
                BillFirstPageDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            else
                BillFirstPageDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
        }
        private void xrTableCell114_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reset on every row, because a previous row with bill number "0" blanked both cells;
            // here both are blanked again only when xrTableCell115 reads exactly "0".
            xrTableCell114.Text = "Bill No";
            if (xrTableCell115.Text == "0")
            {
                xrTableCell114.Text = " ";
                xrTableCell115.Text = " ";
            }
        }
        #endregion
    }
}
