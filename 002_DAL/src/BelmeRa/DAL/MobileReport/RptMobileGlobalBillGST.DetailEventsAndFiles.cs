namespace BelmeRa.DAL.MobileReport
{
    using System;
    using System.ComponentModel;
    using DevExpress.XtraReports.UI;
    using System.Collections.Generic;
    using System.Linq;
    using BelmeRa.Model.Reports;

    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
        #region Grid Columns

        private void TransactOnlyDetail_BeforePrint(object sender, CancelEventArgs e)
        {
            if ((bool)(p_bPageEject.Value)==true)
            {
                TransactOnlyDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            }
            else
            {
                TransactOnlyDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
            }
        }
       
        private void BillSummaryDetail_BeforePrint(object sender, CancelEventArgs e)
        {
            if ((bool)(p_bPageEject.Value) == true)
            {
                BillSummaryDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            }
            else
            {
                BillSummaryDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
            }
        }

        private void FinanceStDetail_BeforePrint(object sender, CancelEventArgs e)
        {
            if ((bool)(p_bPageEject.Value) == true)
            {
                FinanceStDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            }
            else
            {
                FinanceStDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
            }
        }

        private void TransactAllDetail_BeforePrint(object sender, CancelEventArgs e)
        {
            if ((bool)(p_bPageEject.Value) == true)
            {
                TransactAllDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            }
            else
            {
                TransactAllDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
            }
        }

        private void HoldingDetail_BeforePrint(object sender, CancelEventArgs e)
        {
            if ((bool)(p_bPageEject.Value) == true)
            {
                HoldingDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            }
            else
            {
                HoldingDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
            }
        }

        #endregion

        private void GroupHeader4_BeforePrint(object sender, CancelEventArgs e)
        {
            if ((bool)(p_bPageEject.Value) == true)
            {
                GroupHeader4.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
            }
            else
            {
                GroupHeader4.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            }
        }

        private void CreateClientWisePDF()
        {
            TransactAllDetail.DataMember = "ReportALLTranscationSC";
            BillFirstPageDetail.DataMember = "ReportGlobalBillFirstPageSC";
            HoldingDetail.DataMember = "ReportGlobalHoldingSC";
            FinanceStDetail.DataMember = "ReportGlobalLedgerSC";
            BillSummaryDetail.DataMember = "ReportGlobalSummarySC";
            TransactOnlyDetail.DataMember = "ReportTranscationOnlySC";
            LedgerDetail.DataMember = "ReportGlobalAccountingInfo";    
            
            _GlobalBillMainSC = DataSource as List<GlobalBillMainSC>;

            string FolderPath = Convert.ToString(Parameters["FilePath"].Value)+"\\";

            List<GlobalBillMainSC> uniqueByCCLIENTBOID = _GlobalBillMainSC
                    .OrderBy(p => p.INDEX)
                    .GroupBy(p => p.CCLIENTBOID)
                    .Select(t => t.First())
                    .ToList();

            foreach (var MainClient in uniqueByCCLIENTBOID)
            {
                List<GlobalBillMainSC> _currentClient = _GlobalBillMainSC.Where(p => p.CCLIENTBOID == MainClient.CCLIENTBOID).ToList();
                if (_currentClient != null && _currentClient.Count > 0)
                {
                    DataSource = _currentClient;

                    string FilePath = string.Format("{0}{1}.pdf", FolderPath, MainClient.CCLIENTBOID);

                    ExportToPdf(FilePath);
                    
                    Pages.Clear();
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

        private void xrLabel3_BeforePrint(object sender, CancelEventArgs e)
        {
            var g = (sender as XRLabel).Text ;
            if (_GlobalBillMainSC != null && _GlobalBillMainSC.Count > 0 &&_GlobalBillMainSC.Any(x=>x.CCLIENTBOID==g))
            {
                if (_GlobalBillMainSC.Where(x => x.CCLIENTBOID == g).ElementAtOrDefault(0).ReportGlobalBillFirstPageSC == null ||
                    _GlobalBillMainSC.Where(x => x.CCLIENTBOID == g).ElementAtOrDefault(0).ReportGlobalBillFirstPageSC.Count == 0)
                {                    
                    GrpGstService.Visible = false;
                    grpGstCl.Visible = false;
                }
                else
                {
                    GrpGstService.Visible = true;
                    grpGstCl.Visible = true;
                }
            }
        }
        private void xrFirstBillLedOpBal1_BeforePrint(object sender, CancelEventArgs e)
        {
            var LedgerOpbal = xrFirstBillLedOpBal1.Text; 
        }

        private void xrInvno_BeforePrint(object sender, CancelEventArgs e)
        {
            minvno = xrInvno.Text;
        }

        private void GroupFooterBillFirstPageFee_BeforePrint(object sender, CancelEventArgs e)
        {
            xrTableCell116.Text = null;
            xrTableCell119.Text = null;
                   
            if (!string.IsNullOrEmpty(minvno))
            { 
                xrTableCell116.Text = null;
                xrTableCell119.Text = null;

                double NSERVICETAXKERALA = _CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.cinvoicenumber == minvno)
                        .Sum(x => x.NSERVICETAXKERALA);

                if (NSERVICETAXKERALA>0)
                {
                    double? CentralPer = Convert.ToDouble(_CurrentClient.ReportGlobalBillFirstPageSC.Where(x => x.NSERVICETAXKERALAPERCENT > 0).FirstOrDefault().NSERVICETAXKERALAPERCENT);

                    xrTableCell116.Text = string.Format("Kerala F. CESS");
                    xrTableCell119.Text = string.Format("{0:0.00}", (NSERVICETAXKERALA));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
