/*
 * Handles print events and per-client export for a billing statement report whose data source is a
 * list of GlobalBillMainSC rows, each holding nested collections that detail bands bind to by
 * DataMember name. The boolean parameter p_bPageEject sets page breaks. When it is true, the
 * transaction and holding bands break after themselves. When it is false, GroupHeader4 breaks
 * before itself instead. CreateClientWisePDF splits the rows by client and exports one PDF each by
 * swapping DataSource. During printing, label handlers decide the visibility of the tax groups and
 * record the invoice number, which the fee footer then reads, so xrInvno must print before that
 * footer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using Model.Reports;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace BelmeRa.DAL.MobileReport
{
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
        private void TransactAllDetail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if ((bool)p_bPageEject.Value)
                TransactAllDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            else
                TransactAllDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
        }

        private void HoldingDetail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if ((bool)p_bPageEject.Value)
                HoldingDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            else
                HoldingDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
        }

        /// <summary>
        /// This is the inverse of the two band handlers above, so each client's group starts on a
        /// new page in exactly one of the two modes.
        /// </summary>
        private void GroupHeader4_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if ((bool)p_bPageEject.Value)
                GroupHeader4.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
            else
                GroupHeader4.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
        }

        private void CreateClientWisePDF()
        {
            // Each name must match a collection property on the source rows, or that band prints
            // no rows.
            TransactAllDetail.DataMember = "ReportALLTranscationSC";
            BillFirstPageDetail.DataMember = "ReportGlobalBillFirstPageSC";
            HoldingDetail.DataMember = "ReportGlobalHoldingSC";
            FinanceStDetail.DataMember = "ReportGlobalLedgerSC";
            BillSummaryDetail.DataMember = "ReportGlobalSummarySC";
            TransactOnlyDetail.DataMember = "ReportTranscationOnlySC";
            LedgerDetail.DataMember = "ReportGlobalAccountingInfo";
            List<GlobalBillMainSC> lstGlobalBillMain = null;
            // The full list is kept in this field because DataSource is replaced per client below,
            // and xrLabel3 also reads it.
            _GlobalBillMainSC = this.DataSource as List<GlobalBillMainSC>;

            // For example, FilePath "Out" and client "1201" give "Out\1201.pdf" below.
            var pPDFFolderPath = Convert.ToString(Parameters["FilePath"].Value) + "\\";

            // Rows are ordered by INDEX and reduced to the first row per CCLIENTBOID, so each
            // client is exported once, in INDEX order.
            var lstClients = _GlobalBillMainSC.OrderBy(p => p.INDEX).GroupBy(p => p.CCLIENTBOID).Select(t => t.First()).ToList();

            foreach (var item in lstClients)
            {
                lstGlobalBillMain = _GlobalBillMainSC.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();
                if (lstGlobalBillMain != null && lstGlobalBillMain.Count > 0)
                {
                    this.DataSource = lstGlobalBillMain;
                    var pFileName = string.Format("{0}{1}.pdf", pPDFFolderPath, item.CCLIENTBOID);
                    this.ExportToPdf(pFileName);
                    // Clearing the pages keeps each file to one client's pages instead of
                    // accumulating earlier exports.
                    this.Pages.Clear();
                }
            }
        }

        private void CreateDigitalFile()
        {
            try
            {
                TransactAllDetail.DataMember = "ReportALLTranscationSC";
                BillFirstPageDetail.DataMember = "ReportGlobalBillFirstPageSC";
                HoldingDetail.DataMember = "ReportGlobalHoldingSC";
                FinanceStDetail.DataMember = "ReportGlobalLedgerSC";
                BillSummaryDetail.DataMember = "ReportGlobalSummarySC";
                TransactOnlyDetail.DataMember = "ReportTranscationOnlySC";
                LedgerDetail.DataMember = "ReportGlobalAccountingInfo";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private void xrLabel3_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The label's text is taken as the client's CCLIENTBOID, and the sender must be an
            // XRLabel.
            string memberBoId = (sender as XRLabel).Text;
            if (_GlobalBillMainSC != null && _GlobalBillMainSC.Count > 0 && _GlobalBillMainSC.Any(p => p.CCLIENTBOID == memberBoId))
            {
                // Only the client's first row is checked. Both tax groups are shown when that row
                // has first-page bill entries. If no row matches the client, visibility stays as
                // previously set.
                if (_GlobalBillMainSC.Where(p => p.CCLIENTBOID == memberBoId).ElementAtOrDefault(0).ReportGlobalBillFirstPageSC != null && _GlobalBillMainSC.Where(p => p.CCLIENTBOID == memberBoId).ElementAtOrDefault(0).ReportGlobalBillFirstPageSC.Count != 0)
                {
                    GrpGstService.Visible = true;
                    grpGstCl.Visible = true;
                }
                else
                {
                    GrpGstService.Visible = false;
                    grpGstCl.Visible = false;
                }
            }
        }

        private void xrFirstBillLedOpBal1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string str = xrFirstBillLedOpBal1.Text;
        }

        private void xrInvno_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The invoice number is saved in minvno so the fee footer can filter by it.
            minvno = xrInvno.Text;
        }
        private void GroupFooterBillFirstPageFee_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cells are cleared first so a previous invoice's cess line cannot carry into this
            // footer.
            xrTableCell116.Text = null;
            xrTableCell119.Text = null;

            if (!String.IsNullOrEmpty(minvno))
            {
                xrTableCell116.Text = null;
                xrTableCell119.Text = null;
                // NSERVICETAXKERALA is summed over the first-page rows with this invoice number.
                // For example, 12.5 and 7.5 give 20, printed as "20.00". A zero total or no
                // matching rows leaves both cells empty.
                double keralafee = _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.cinvoicenumber == minvno).Sum(x => x.NSERVICETAXKERALA);

                if (keralafee > 0)
                {
                    double keralafeePercent = Convert.ToDouble(_CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NSERVICETAXKERALAPERCENT > 0).FirstOrDefault().NSERVICETAXKERALAPERCENT);
                    xrTableCell116.Text = string.Format("Kerala F. CESS", keralafee);
                    xrTableCell119.Text = string.Format("{0:0.00}", keralafee);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only on explicit disposal, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
