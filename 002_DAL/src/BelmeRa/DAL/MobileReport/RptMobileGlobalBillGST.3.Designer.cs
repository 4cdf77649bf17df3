using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;
using System.Data.OleDb;
using Model;

namespace BelmeRa.DAL.MobileReport
{
	/// <summary>
	/// Summary description for RptMobileGlobalBillGST.
	/// </summary>
    public partial class RptMobileGlobalBillGST : XtraReport
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptMobileGlobalBillGST));
            DevExpress.XtraReports.UI.XRSummary xrSummary135 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary153 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary154 = new DevExpress.XtraReports.UI.XRSummary();
            xrlblFinance2.Text = resources.GetString("xrlblFinance2.Text");
            xrlblFinance2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel6,
            this.xrTable54,
            this.xrTable13,
            this.xrlblFinanceStfoot});
            GroupFooter1.HeightF = 142.5834F;
            GroupFooter1.Level = 1;
            GroupFooter1.Name = "GroupFooter1";
            // 
            // xrLabel6
            // 
            this.xrLabel6.CanShrink = true;
            this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(3.5F, 46.5F);
            this.xrLabel6.Multiline = true;
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new System.Drawing.SizeF(796.4758F, 70.91673F);
            this.xrLabel6.StylePriority.UseTextAlignment = false;
            this.xrLabel6.Text = resources.GetString("xrLabel6.Text");
            this.xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTable54
            // 
            this.xrTable54.LocationFloat = new DevExpress.Utils.PointFloat(317.2117F, 0F);
            this.xrTable54.Name = "xrTable54";
            this.xrTable54.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow34});
            this.xrTable54.SizeF = new System.Drawing.SizeF(482.0519F, 25F);
            // 
            // xrTableRow34
            // 
            this.xrTableRow34.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.txtCarryForward,
            this.TxtDr,
            this.TxtCr,
            this.xrTableCell80});
            this.xrTableRow34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.xrTableRow34.Name = "xrTableRow34";
            this.xrTableRow34.StylePriority.UseFont = false;
            this.xrTableRow34.Weight = 1D;
            // 
            // txtCarryForward
            // 
            this.txtCarryForward.CanShrink = true;
            this.txtCarryForward.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtCarryForward.Name = "txtCarryForward";
            this.txtCarryForward.StylePriority.UseFont = false;
            this.txtCarryForward.StylePriority.UseTextAlignment = false;
            this.txtCarryForward.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.txtCarryForward.Weight = 1.4090204008825258D;
            // 
            // TxtDr
            // 
            this.TxtDr.CanShrink = true;
            this.TxtDr.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.TxtDr.Name = "TxtDr";
            this.TxtDr.StylePriority.UseFont = false;
            this.TxtDr.StylePriority.UseTextAlignment = false;
            this.TxtDr.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.TxtDr.Weight = 0.5814402379902414D;
            // 
            // TxtCr
            // 
            this.TxtCr.CanShrink = true;
            this.TxtCr.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.TxtCr.Name = "TxtCr";
            this.TxtCr.StylePriority.UseFont = false;
            this.TxtCr.StylePriority.UseTextAlignment = false;
            this.TxtCr.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.TxtCr.Weight = 0.6733866813849761D;
            // 
            // xrTableCell80
            // 
            this.xrTableCell80.CanShrink = true;
            this.xrTableCell80.Name = "xrTableCell80";
            this.xrTableCell80.Weight = 0.8695497719235223D;
            // 
            // xrTable13
            // 
            this.xrTable13.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 25F);
            this.xrTable13.Name = "xrTable13";
            this.xrTable13.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow39});
            this.xrTable13.SizeF = new System.Drawing.SizeF(797.5819F, 20F);
            // 
            // xrTableRow39
            // 
            this.xrTableRow39.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell81,
            this.xrFinanceStSumDrAmt1,
            this.xrFinanceStSumCrAmt1,
            this.xrTableCell77});
            this.xrTableRow39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.xrTableRow39.ForeColor = System.Drawing.Color.White;
            this.xrTableRow39.Name = "xrTableRow39";
            this.xrTableRow39.StyleName = "FooterStyle";
            this.xrTableRow39.StylePriority.UseFont = false;
            this.xrTableRow39.StylePriority.UseForeColor = false;
            this.xrTableRow39.Weight = 1.142857018295613D;
            // 
            // xrTableCell81
            // 
            this.xrTableCell81.Name = "xrTableCell81";
            this.xrTableCell81.Weight = 1.8451619966398658D;
            // 
            // xrFinanceStSumDrAmt1
            // 
            this.xrFinanceStSumDrAmt1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.nledgerdebitamt")});
            this.xrFinanceStSumDrAmt1.Name = "xrFinanceStSumDrAmt1";
            this.xrFinanceStSumDrAmt1.StylePriority.UseTextAlignment = false;
            xrSummary135.FormatString = "{0:0.00;-0.00; }";
            xrSummary135.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrFinanceStSumDrAmt1.Summary = xrSummary135;
            this.xrFinanceStSumDrAmt1.Text = "xrFinanceStSumDrAmt1";
            this.xrFinanceStSumDrAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinanceStSumDrAmt1.Weight = 0.2926467686103298D;
            // 
            // xrFinanceStSumCrAmt1
            // 
            this.xrFinanceStSumCrAmt1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.nledgercreditamt")});
            this.xrFinanceStSumCrAmt1.Name = "xrFinanceStSumCrAmt1";
            this.xrFinanceStSumCrAmt1.StylePriority.UseTextAlignment = false;
            xrSummary153.FormatString = "{0:0.00;-0.00; }";
            xrSummary153.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrFinanceStSumCrAmt1.Summary = xrSummary153;
            this.xrFinanceStSumCrAmt1.Text = "xrFinanceStSumCrAmt1";
            this.xrFinanceStSumCrAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinanceStSumCrAmt1.Weight = 0.3389241019899832D;
            // 
            // xrTableCell77
            // 
            this.xrTableCell77.Name = "xrTableCell77";
            this.xrTableCell77.Weight = 0.43765708610263604D;
            // 
            // xrlblFinanceStfoot
            // 
            this.xrlblFinanceStfoot.LocationFloat = new DevExpress.Utils.PointFloat(3.388F, 120.9167F);
            this.xrlblFinanceStfoot.Name = "xrlblFinanceStfoot";
            this.xrlblFinanceStfoot.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblFinanceStfoot.SizeF = new System.Drawing.SizeF(795.8757F, 21.66667F);
            this.xrlblFinanceStfoot.Text = "This is computer generated statement and hence it does not require any signature." +
                "";
            // 
            // GroupFinanceStClientId1
            // 
            this.GroupFinanceStClientId1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable9});
            this.GroupFinanceStClientId1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupFinanceStClientId1.HeightF = 28.87503F;
            this.GroupFinanceStClientId1.Level = 2;
            this.GroupFinanceStClientId1.Name = "GroupFinanceStClientId1";
            this.GroupFinanceStClientId1.RepeatEveryPage = true;
            // 
            // xrTable9
            // 
            this.xrTable9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
            this.xrTable9.LocationFloat = new DevExpress.Utils.PointFloat(2F, 7.916702F);
            this.xrTable9.Name = "xrTable9";
            this.xrTable9.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow25});
            this.xrTable9.SizeF = new System.Drawing.SizeF(798.1418F, 18F);
            this.xrTable9.StylePriority.UseForeColor = false;
            // 
            // xrTableRow25
            // 
            this.xrTableRow25.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell53,
            this.xrTableCell54,
            this.xrTableCell58,
            this.xrTableCell57});
            this.xrTableRow25.Name = "xrTableRow25";
            this.xrTableRow25.Weight = 1.44D;
            // 
            // xrTableCell53
            // 
            this.xrTableCell53.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.xrTableCell53.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell53.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell53.Name = "xrTableCell53";
            this.xrTableCell53.StylePriority.UseFont = false;
            this.xrTableCell53.StylePriority.UseTextAlignment = false;
            this.xrTableCell53.Text = "Financial Statement  For  - ";
            this.xrTableCell53.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell53.Weight = 0.8336849463503663D;
            // 
            // xrTableCell54
            // 
            this.xrTableCell54.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.xrTableCell54.CanShrink = true;
            this.xrTableCell54.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cStartTransactiondate, "Text", "")});
            this.xrTableCell54.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell54.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell54.Name = "xrTableCell54";
            this.xrTableCell54.StyleName = "GroupHeader";
            this.xrTableCell54.StylePriority.UseFont = false;
            this.xrTableCell54.Text = "xrTableCell54";
            this.xrTableCell54.Weight = 0.3627031016789215D;
            // 
            // xrTableCell58
            // 
            this.xrTableCell58.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.xrTableCell58.Font = new System.Drawing.Font("Times New Roman", 10.2F, System.Drawing.FontStyle.Bold);
            this.xrTableCell58.Name = "xrTableCell58";
            this.xrTableCell58.StylePriority.UseBackColor = false;
            this.xrTableCell58.StylePriority.UseFont = false;
            this.xrTableCell58.StylePriority.UseTextAlignment = false;
            this.xrTableCell58.Text = "  -  ";
            this.xrTableCell58.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell58.Weight = 0.09542175439351623D;
            // 
            // xrTableCell57
            // 
            this.xrTableCell57.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.xrTableCell57.CanShrink = true;
            this.xrTableCell57.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cEndTransactiondate, "Text", "")});
            this.xrTableCell57.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell57.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell57.Name = "xrTableCell57";
            this.xrTableCell57.StyleName = "GroupHeader";
            this.xrTableCell57.StylePriority.UseForeColor = false;
            this.xrTableCell57.Text = "xrTableCell57";
            this.xrTableCell57.Weight = 2.8880138205439536D;
            // 
            // GroupFinanceStClientId3
            // 
            this.GroupFinanceStClientId3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable11});
            this.GroupFinanceStClientId3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupFinanceStClientId3.HeightF = 25F;
            this.GroupFinanceStClientId3.Name = "GroupFinanceStClientId3";
            this.GroupFinanceStClientId3.RepeatEveryPage = true;
            // 
            // xrTable11
            // 
            this.xrTable11.LocationFloat = new DevExpress.Utils.PointFloat(4.13394F, 0F);
            this.xrTable11.Name = "xrTable11";
            this.xrTable11.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow37});
            this.xrTable11.SizeF = new System.Drawing.SizeF(795.9442F, 20F);
            this.xrTable11.StyleName = "HeaderStyle";
            // 
            // xrTableRow37
            // 
            this.xrTableRow37.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell83,
            this.xrTableCell84,
            this.xrTableCell86,
            this.xrTableCell87,
            this.xrTableCell88,
            this.xrTableCell89,
            this.xrTableCell90,
            this.xrTableCell85});
            this.xrTableRow37.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableRow37.Name = "xrTableRow37";
            this.xrTableRow37.StylePriority.UseFont = false;
            this.xrTableRow37.StylePriority.UseTextAlignment = false;
            this.xrTableRow37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableRow37.Weight = 1.0000001907348997D;
            // 
            // xrTableCell83
            // 
            this.xrTableCell83.Name = "xrTableCell83";
            this.xrTableCell83.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell83.StylePriority.UsePadding = false;
            this.xrTableCell83.Text = " Date";
            this.xrTableCell83.Weight = 0.292214117098638D;
            // 
            // xrTableCell84
            // 
            this.xrTableCell84.Name = "xrTableCell84";
            this.xrTableCell84.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell84.StylePriority.UsePadding = false;
            this.xrTableCell84.Text = "Mode";
            this.xrTableCell84.Weight = 0.20109940911552504D;
            // 
            // xrTableCell86
            // 
            this.xrTableCell86.Name = "xrTableCell86";
            this.xrTableCell86.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell86.StylePriority.UsePadding = false;
            this.xrTableCell86.Text = "Voucher";
            this.xrTableCell86.Weight = 0.4020400047798638D;
            // 
            // xrTableCell87
            // 
            this.xrTableCell87.Name = "xrTableCell87";
            this.xrTableCell87.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell87.StylePriority.UsePadding = false;
            this.xrTableCell87.Text = "Cheque";
            this.xrTableCell87.Weight = 0.40004483320469897D;
            // 
            // xrTableCell88
            // 
            this.xrTableCell88.Name = "xrTableCell88";
            this.xrTableCell88.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell88.StylePriority.UsePadding = false;
            this.xrTableCell88.Text = "Description / Narration";
            this.xrTableCell88.Weight = 0.7215674081355404D;
            // 
            // xrTableCell89
            // 
            this.xrTableCell89.Name = "xrTableCell89";
            this.xrTableCell89.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell89.StylePriority.UsePadding = false;
            this.xrTableCell89.StylePriority.UseTextAlignment = false;
            this.xrTableCell89.Text = "Dr. Amount";
            this.xrTableCell89.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell89.Weight = 0.31828225775310637D;
            // 
            // xrTableCell90
            // 
            this.xrTableCell90.Name = "xrTableCell90";
            this.xrTableCell90.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell90.StylePriority.UsePadding = false;
            this.xrTableCell90.StylePriority.UseTextAlignment = false;
            this.xrTableCell90.Text = "Cr. Amount";
            this.xrTableCell90.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell90.Weight = 0.36861374130802227D;
            // 
            // xrTableCell85
            // 
            this.xrTableCell85.Name = "xrTableCell85";
            this.xrTableCell85.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell85.StylePriority.UsePadding = false;
            this.xrTableCell85.StylePriority.UseTextAlignment = false;
            this.xrTableCell85.Text = "Final Cr-Dr";
            this.xrTableCell85.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell85.Weight = 0.4630164595407635D;
            // 
            // BillSummaryDetail
            // 
            this.BillSummaryDetail.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.BillSummaryDet,
            this.GroupBillSummary,
            this.GroupFooterBillSummary,
            this.GroupBillsummary1});
            this.BillSummaryDetail.Expanded = false;
            this.BillSummaryDetail.Level = 3;
            this.BillSummaryDetail.Name = "BillSummaryDetail";
            this.BillSummaryDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
            this.BillSummaryDetail.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.BillSummaryDetail.Tag = "BillSummary";
            // 
            // BillSummaryDet
            // 
            this.BillSummaryDet.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable7});
            this.BillSummaryDet.EvenStyleName = "EvenRow";
            this.BillSummaryDet.HeightF = 25F;
            this.BillSummaryDet.Name = "BillSummaryDet";
            this.BillSummaryDet.OddStyleName = "AlternetRow";
            // 
            // xrTable7
            // 
            this.xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable7.Name = "xrTable7";
            this.xrTable7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow23});
            this.xrTable7.SizeF = new System.Drawing.SizeF(796.65F, 20F);
            // 
            // xrTableRow23
            // 
            this.xrTableRow23.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrBillSummaryBillNumber1,
            this.xrBillSummaryBillDate1,
            this.xrBillSummaryTrandtFrom1,
            this.xrBillSummaryTranDtTo1,
            this.xrBillSummaryBillAmt1});
            this.xrTableRow23.EvenStyleName = "EvenRow";
            this.xrTableRow23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.xrTableRow23.Name = "xrTableRow23";
            this.xrTableRow23.OddStyleName = "AlternetRow";
            this.xrTableRow23.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 5, 0, 0, 100F);
            this.xrTableRow23.StylePriority.UseFont = false;
            this.xrTableRow23.StylePriority.UsePadding = false;
            this.xrTableRow23.Weight = 2.181818333145026D;
            // 
            // xrBillSummaryBillNumber1
            // 
            this.xrBillSummaryBillNumber1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalSummarySC.cbillnumber")});
            this.xrBillSummaryBillNumber1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrBillSummaryBillNumber1.Name = "xrBillSummaryBillNumber1";
            this.xrBillSummaryBillNumber1.Padding = new DevExpress.XtraPrinting.PaddingInfo(13, 0, 0, 0, 100F);
            this.xrBillSummaryBillNumber1.StylePriority.UseFont = false;
            this.xrBillSummaryBillNumber1.StylePriority.UsePadding = false;
            this.xrBillSummaryBillNumber1.StylePriority.UseTextAlignment = false;
            this.xrBillSummaryBillNumber1.Text = "xrBillSummaryBillNumber1";
            this.xrBillSummaryBillNumber1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrBillSummaryBillNumber1.Weight = 0.5010159544996432D;
            // 
            // xrBillSummaryBillDate1
            // 
            this.xrBillSummaryBillDate1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalSummarySC.dbilldate", "{0:dd/MM/yyyy}")});
            this.xrBillSummaryBillDate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrBillSummaryBillDate1.Name = "xrBillSummaryBillDate1";
            this.xrBillSummaryBillDate1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 0, 0, 0, 100F);
            this.xrBillSummaryBillDate1.StylePriority.UseFont = false;
            this.xrBillSummaryBillDate1.StylePriority.UsePadding = false;
            this.xrBillSummaryBillDate1.StylePriority.UseTextAlignment = false;
            this.xrBillSummaryBillDate1.Text = "xrBillSummaryBillDate1";
            this.xrBillSummaryBillDate1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrBillSummaryBillDate1.Weight = 0.47889537942613764D;
            // 
            // xrBillSummaryTrandtFrom1
            // 
            this.xrBillSummaryTrandtFrom1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalSummarySC.cDStarttransactiondate", "{0:d}")});
            this.xrBillSummaryTrandtFrom1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrBillSummaryTrandtFrom1.Name = "xrBillSummaryTrandtFrom1";
            this.xrBillSummaryTrandtFrom1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 0, 0, 0, 100F);
            this.xrBillSummaryTrandtFrom1.StylePriority.UseFont = false;
            this.xrBillSummaryTrandtFrom1.StylePriority.UsePadding = false;
            this.xrBillSummaryTrandtFrom1.StylePriority.UseTextAlignment = false;
            this.xrBillSummaryTrandtFrom1.Text = "xrBillSummaryTrandtFrom1";
            this.xrBillSummaryTrandtFrom1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrBillSummaryTrandtFrom1.Weight = 0.5946485800989914D;
            // 
            // xrBillSummaryTranDtTo1
            // 
            this.xrBillSummaryTranDtTo1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalSummarySC.CDEndtransactiondate", "{0:d}")});
            this.xrBillSummaryTranDtTo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrBillSummaryTranDtTo1.Name = "xrBillSummaryTranDtTo1";
            this.xrBillSummaryTranDtTo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 0, 0, 0, 100F);
            this.xrBillSummaryTranDtTo1.StylePriority.UseFont = false;
            this.xrBillSummaryTranDtTo1.StylePriority.UsePadding = false;
            this.xrBillSummaryTranDtTo1.StylePriority.UseTextAlignment = false;
            this.xrBillSummaryTranDtTo1.Text = "xrBillSummaryTranDtTo1";
            this.xrBillSummaryTranDtTo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrBillSummaryTranDtTo1.Weight = 0.7024674692395152D;
            // 
            // xrBillSummaryBillAmt1
            // 
            this.xrBillSummaryBillAmt1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalSummarySC.nbillamount", "{0:0.00;-0.00; }")});
            this.xrBillSummaryBillAmt1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrBillSummaryBillAmt1.Name = "xrBillSummaryBillAmt1";
            this.xrBillSummaryBillAmt1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrBillSummaryBillAmt1.StylePriority.UseFont = false;
            this.xrBillSummaryBillAmt1.StylePriority.UsePadding = false;
            this.xrBillSummaryBillAmt1.StylePriority.UseTextAlignment = false;
            this.xrBillSummaryBillAmt1.Text = "xrBillSummaryBillAmt1";
            this.xrBillSummaryBillAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrBillSummaryBillAmt1.Weight = 0.8876809649789666D;
            // 
            // GroupBillSummary
            // 
            this.GroupBillSummary.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable6});
            this.GroupBillSummary.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupBillSummary.HeightF = 30.83334F;
            this.GroupBillSummary.Name = "GroupBillSummary";
            this.GroupBillSummary.RepeatEveryPage = true;
            // 
            // xrTable6
            // 
            this.xrTable6.Font = new System.Drawing.Font("Times New Roman", 7.8F);
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 7F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow22});
            this.xrTable6.SizeF = new System.Drawing.SizeF(796.65F, 20F);
            this.xrTable6.StyleName = "HeaderStyle";
            this.xrTable6.StylePriority.UseFont = false;
            // 
            // xrTableRow22
            // 
            this.xrTableRow22.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell46,
            this.xrTableCell49,
            this.xrTableCell50,
            this.xrTableCell47,
            this.xrTableCell48});
            this.xrTableRow22.Font = new System.Drawing.Font("Times New Roman", 7.8F);
            this.xrTableRow22.Name = "xrTableRow22";
            this.xrTableRow22.StylePriority.UseFont = false;
            this.xrTableRow22.Weight = 1.2631576918499285D;
            // 
            // xrTableCell46
            // 
            this.xrTableCell46.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell46.Name = "xrTableCell46";
            this.xrTableCell46.StylePriority.UseFont = false;
            this.xrTableCell46.Text = "Bill Number";
            this.xrTableCell46.Weight = 0.5523357518800519D;
            // 
            // xrTableCell49
            // 
            this.xrTableCell49.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell49.Name = "xrTableCell49";
            this.xrTableCell49.StylePriority.UseFont = false;
            this.xrTableCell49.Text = "Bill Date";
            this.xrTableCell49.Weight = 0.5279492866901964D;
            // 
            // xrTableCell50
            // 
            this.xrTableCell50.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell50.Name = "xrTableCell50";
            this.xrTableCell50.StylePriority.UseFont = false;
            this.xrTableCell50.Text = "Transaction Date From";
            this.xrTableCell50.Weight = 0.655559218597831D;
            // 
            // xrTableCell47
            // 
            this.xrTableCell47.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell47.Name = "xrTableCell47";
            this.xrTableCell47.StylePriority.UseFont = false;
            this.xrTableCell47.Text = "Transaction Date To";
            this.xrTableCell47.Weight = 0.7744222953622849D;
            // 
            // xrTableCell48
            // 
            this.xrTableCell48.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell48.Name = "xrTableCell48";
            this.xrTableCell48.StylePriority.UseFont = false;
            this.xrTableCell48.Text = "Bill Amount";
            this.xrTableCell48.Weight = 0.9786071230915938D;
            // 
            // GroupFooterBillSummary
            // 
            this.GroupFooterBillSummary.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable8});
            this.GroupFooterBillSummary.HeightF = 25F;
            this.GroupFooterBillSummary.Name = "GroupFooterBillSummary";
            // 
            // xrTable8
            // 
            this.xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable8.Name = "xrTable8";
            this.xrTable8.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow24});
            this.xrTable8.SizeF = new System.Drawing.SizeF(796.65F, 20F);
            // 
            // xrTableRow24
            // 
            this.xrTableRow24.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell51,
            this.xrTableCell52,
            this.xrBillSummaryBillAmtSum1});
            this.xrTableRow24.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.xrTableRow24.Name = "xrTableRow24";
            this.xrTableRow24.StyleName = "FooterStyle";
            this.xrTableRow24.StylePriority.UseFont = false;
            this.xrTableRow24.Weight = 2D;
            // 
            // xrTableCell51
            // 
            this.xrTableCell51.Name = "xrTableCell51";
            this.xrTableCell51.Weight = 1.9282165984060569D;
            // 
            // xrTableCell52
            // 
            this.xrTableCell52.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.xrTableCell52.ForeColor = System.Drawing.Color.White;
            this.xrTableCell52.Name = "xrTableCell52";
            this.xrTableCell52.StylePriority.UseFont = false;
            this.xrTableCell52.StylePriority.UseForeColor = false;
            this.xrTableCell52.StylePriority.UseTextAlignment = false;
            this.xrTableCell52.Text = "Total";
            this.xrTableCell52.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell52.Weight = 0.4606974676863243D;
            // 
            // xrBillSummaryBillAmtSum1
            // 
            this.xrBillSummaryBillAmtSum1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalSummarySC.nbillamount")});
            this.xrBillSummaryBillAmtSum1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.xrBillSummaryBillAmtSum1.ForeColor = System.Drawing.Color.White;
            this.xrBillSummaryBillAmtSum1.Name = "xrBillSummaryBillAmtSum1";
            this.xrBillSummaryBillAmtSum1.StylePriority.UseFont = false;
            this.xrBillSummaryBillAmtSum1.StylePriority.UseForeColor = false;
            this.xrBillSummaryBillAmtSum1.StylePriority.UseTextAlignment = false;
            xrSummary154.FormatString = "{0:0.00;-0.00; }";
            xrSummary154.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrBillSummaryBillAmtSum1.Summary = xrSummary154;
            this.xrBillSummaryBillAmtSum1.Text = "xrBillSummaryBillAmtSum1";
            this.xrBillSummaryBillAmtSum1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrBillSummaryBillAmtSum1.Weight = 0.9312989090450875D;
            // 
            // GroupBillsummary1
            // 
            this.GroupBillsummary1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable4});
            this.GroupBillsummary1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupBillsummary1.HeightF = 36.12499F;
            this.GroupBillsummary1.Level = 1;
            this.GroupBillsummary1.Name = "GroupBillsummary1";
            this.GroupBillsummary1.RepeatEveryPage = true;
            // 
            // xrTable4
            // 
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(2.00003F, 8.291626F);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3});
            this.xrTable4.SizeF = new System.Drawing.SizeF(797.405F, 20F);
            this.xrTable4.StyleName = "GroupHeader";
            this.xrTable4.StylePriority.UseBorders = false;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell4,
            this.xrTableCell11,
            this.xrTableCell15,
            this.xrTableCell32,
            this.xrTableCell33});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Text = "Bill Summary - ";
            this.xrTableCell4.Weight = 0.9674773982923922D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.Text = "From Date";
            this.xrTableCell11.Weight = 0.9231128115760016D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cStartTransactiondate, "Text", "")});
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.Weight = 1.2339535772221444D;
            // 
            // xrTableCell32
            // 
            this.xrTableCell32.Name = "xrTableCell32";
            this.xrTableCell32.Text = "To Date";
            this.xrTableCell32.Weight = 0.921356318086356D;
            // 
            // xrTableCell33
            // 
            this.xrTableCell33.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cEndTransactiondate, "Text", "")});
            this.xrTableCell33.Name = "xrTableCell33";
            this.xrTableCell33.Weight = 3.8812504685535743D;
            // 
            // TransactOnlyDetail
            // 
            this.TransactOnlyDetail.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TranOnlyDet,
            this.GroupTranOnlyIsin,
            this.GroupFooterTranOnly,
            this.GroupFooterTranOnlyClient,
            this.GroupTranOnlyClientId1,
            this.GroupTranOnlyClientId3});
            this.TransactOnlyDetail.Expanded = false;
            this.TransactOnlyDetail.Level = 2;
            this.TransactOnlyDetail.Name = "TransactOnlyDetail";
            this.TransactOnlyDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
            this.TransactOnlyDetail.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // TranOnlyDet
            // 
            this.TranOnlyDet.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable39});
            this.TranOnlyDet.EvenStyleName = "EvenRow";
            this.TranOnlyDet.HeightF = 25F;
            this.TranOnlyDet.Name = "TranOnlyDet";
            this.TranOnlyDet.OddStyleName = "AlternetRow";
            // 
            // xrTable39
            // 
            this.xrTable39.BorderColor = System.Drawing.Color.White;
            this.xrTable39.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Left) 
            | DevExpress.XtraPrinting.BorderSide.Right)));
            this.xrTable39.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable39.Name = "xrTable39";
            this.xrTable39.OddStyleName = "AlternetRow";
            this.xrTable39.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow118});
            this.xrTable39.SizeF = new System.Drawing.SizeF(799.142F, 20F);
            this.xrTable39.StylePriority.UseBorderColor = false;
            this.xrTable39.StylePriority.UseBorders = false;
            // 
            // xrTableRow118
            // 
            this.xrTableRow118.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTranOnlyDate1,
            this.xrTranOnlySecurity1,
            this.xrTranOnlyIsin1,
            this.xrTranInlyChgName1,
            this.xrTranOnlyBS1,
            this.xrTranOnlyQty1,
            this.xrTranOnlyValue1,
            this.xrTranOnlychg1});
            this.xrTableRow118.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.xrTableRow118.Name = "xrTableRow118";
            this.xrTableRow118.StylePriority.UseFont = false;
            this.xrTableRow118.Weight = 3.0000002861023223D;
            // 
            // xrTranOnlyDate1
            // 
            this.xrTranOnlyDate1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.cdTRANSACTIONDATE")});
            this.xrTranOnlyDate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrTranOnlyDate1.Name = "xrTranOnlyDate1";
            this.xrTranOnlyDate1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTranOnlyDate1.SnapLineMargin = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTranOnlyDate1.StylePriority.UseFont = false;
            this.xrTranOnlyDate1.StylePriority.UsePadding = false;
            this.xrTranOnlyDate1.StylePriority.UseTextAlignment = false;
            this.xrTranOnlyDate1.Text = "xrTranOnlyDate1";
            this.xrTranOnlyDate1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTranOnlyDate1.Weight = 0.47782587171273483D;
            // 
            // xrTranOnlySecurity1
            // 
            this.xrTranOnlySecurity1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.cisinshortname")});
            this.xrTranOnlySecurity1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrTranOnlySecurity1.Name = "xrTranOnlySecurity1";
            this.xrTranOnlySecurity1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTranOnlySecurity1.StylePriority.UseFont = false;
            this.xrTranOnlySecurity1.StylePriority.UsePadding = false;
            this.xrTranOnlySecurity1.StylePriority.UseTextAlignment = false;
            this.xrTranOnlySecurity1.Text = "xrTranOnlySecurity1";
            this.xrTranOnlySecurity1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTranOnlySecurity1.Weight = 0.9584014795481465D;
            // 
            // xrTranOnlyIsin1
            // 
            this.xrTranOnlyIsin1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.cisincode")});
            this.xrTranOnlyIsin1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrTranOnlyIsin1.Name = "xrTranOnlyIsin1";
            this.xrTranOnlyIsin1.StylePriority.UseFont = false;
            this.xrTranOnlyIsin1.StylePriority.UseTextAlignment = false;
            this.xrTranOnlyIsin1.Text = "xrTranOnlyIsin1";
            this.xrTranOnlyIsin1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTranOnlyIsin1.Weight = 0.6356803107378615D;
            // 
            // xrTranInlyChgName1
            // 
            this.xrTranInlyChgName1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.cFeesDescription")});
            this.xrTranInlyChgName1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrTranInlyChgName1.Name = "xrTranInlyChgName1";
            this.xrTranInlyChgName1.StylePriority.UseFont = false;
            this.xrTranInlyChgName1.StylePriority.UseTextAlignment = false;
            this.xrTranInlyChgName1.Text = "xrTranInlyChgName1";
            this.xrTranInlyChgName1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTranInlyChgName1.Weight = 0.7958468120622791D;
            // 
            // xrTranOnlyBS1
            // 
            this.xrTranOnlyBS1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.cdrcr")});
            this.xrTranOnlyBS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrTranOnlyBS1.Name = "xrTranOnlyBS1";
            this.xrTranOnlyBS1.StylePriority.UseFont = false;
            this.xrTranOnlyBS1.StylePriority.UseTextAlignment = false;
            this.xrTranOnlyBS1.Text = "xrTranOnlyBS1";
            this.xrTranOnlyBS1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTranOnlyBS1.Weight = 0.18385954907680596D;
            // 
            // xrTranOnlyQty1
            // 
            this.xrTranOnlyQty1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.nquantity", "{0:0.00;-0.00; }")});
            this.xrTranOnlyQty1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrTranOnlyQty1.Name = "xrTranOnlyQty1";
            this.xrTranOnlyQty1.StylePriority.UseFont = false;
            this.xrTranOnlyQty1.StylePriority.UseTextAlignment = false;
            this.xrTranOnlyQty1.Text = "xrTranOnlyQty1";
            this.xrTranOnlyQty1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranOnlyQty1.Weight = 0.5198657740661295D;
            // 
            // xrTranOnlyValue1
            // 
            this.xrTranOnlyValue1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.NCDSLRATEAPPLICABLE", "{0:0.00;-0.00; }")});
            this.xrTranOnlyValue1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrTranOnlyValue1.Name = "xrTranOnlyValue1";
        }
    }
}
