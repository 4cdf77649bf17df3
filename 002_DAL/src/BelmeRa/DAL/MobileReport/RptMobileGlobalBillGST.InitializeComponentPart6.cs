/*
 * Lays out report bands: client-grouped headers, bill summaries and per-client charge totals.
 */
namespace BelmeRa.DAL.MobileReport
{
    using DevExpress.XtraReports.UI;
    
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
        private void InitializeComponentPart6()
        {
            DevExpress.XtraReports.UI.XRSummary xrSummary32 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary15 = new DevExpress.XtraReports.UI.XRSummary();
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
            this.xrTableRow37.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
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
            this.xrTableRow23.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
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
            this.xrBillSummaryBillNumber1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrBillSummaryBillDate1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrBillSummaryTrandtFrom1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrBillSummaryTranDtTo1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrBillSummaryBillAmt1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrTable6.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7.8F);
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
            this.xrTableRow22.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7.8F);
            this.xrTableRow22.Name = "xrTableRow22";
            this.xrTableRow22.StylePriority.UseFont = false;
            this.xrTableRow22.Weight = 1.2631576918499285D;
            // 
            // xrTableCell46
            // 
            this.xrTableCell46.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell46.Name = "xrTableCell46";
            this.xrTableCell46.StylePriority.UseFont = false;
            this.xrTableCell46.Text = "Bill Number";
            this.xrTableCell46.Weight = 0.5523357518800519D;
            // 
            // xrTableCell49
            // 
            this.xrTableCell49.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell49.Name = "xrTableCell49";
            this.xrTableCell49.StylePriority.UseFont = false;
            this.xrTableCell49.Text = "Bill Date";
            this.xrTableCell49.Weight = 0.5279492866901964D;
            // 
            // xrTableCell50
            // 
            this.xrTableCell50.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell50.Name = "xrTableCell50";
            this.xrTableCell50.StylePriority.UseFont = false;
            this.xrTableCell50.Text = "Transaction Date From";
            this.xrTableCell50.Weight = 0.655559218597831D;
            // 
            // xrTableCell47
            // 
            this.xrTableCell47.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell47.Name = "xrTableCell47";
            this.xrTableCell47.StylePriority.UseFont = false;
            this.xrTableCell47.Text = "Transaction Date To";
            this.xrTableCell47.Weight = 0.7744222953622849D;
            // 
            // xrTableCell48
            // 
            this.xrTableCell48.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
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
            this.xrTableRow24.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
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
            this.xrTableCell52.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F);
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
            this.xrBillSummaryBillAmtSum1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F);
            this.xrBillSummaryBillAmtSum1.ForeColor = System.Drawing.Color.White;
            this.xrBillSummaryBillAmtSum1.Name = "xrBillSummaryBillAmtSum1";
            this.xrBillSummaryBillAmtSum1.StylePriority.UseFont = false;
            this.xrBillSummaryBillAmtSum1.StylePriority.UseForeColor = false;
            this.xrBillSummaryBillAmtSum1.StylePriority.UseTextAlignment = false;
            xrSummary32.FormatString = "{0:0.00;-0.00; }";
            xrSummary32.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrBillSummaryBillAmtSum1.Summary = xrSummary32;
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
            this.xrTable39.Borders = ((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right)
            | DevExpress.XtraPrinting.BorderSide.Bottom);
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
            this.xrTableRow118.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.25F);
            this.xrTableRow118.Name = "xrTableRow118";
            this.xrTableRow118.StylePriority.UseFont = false;
            this.xrTableRow118.Weight = 3.0000002861023223D;
            // 
            // xrTranOnlyDate1
            // 
            this.xrTranOnlyDate1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.cdTRANSACTIONDATE")});
            this.xrTranOnlyDate1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrTranOnlySecurity1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrTranOnlyIsin1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrTranInlyChgName1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrTranOnlyBS1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrTranOnlyQty1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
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
            this.xrTranOnlyValue1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTranOnlyValue1.Name = "xrTranOnlyValue1";
            this.xrTranOnlyValue1.StylePriority.UseFont = false;
            this.xrTranOnlyValue1.StylePriority.UseTextAlignment = false;
            this.xrTranOnlyValue1.Text = "xrTranOnlyValue1";
            this.xrTranOnlyValue1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranOnlyValue1.Weight = 0.8803606203906444D;
            // 
            // xrTranOnlychg1
            // 
            this.xrTranOnlychg1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.NCharge", "{0:0.00;-0.00; }")});
            this.xrTranOnlychg1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTranOnlychg1.Name = "xrTranOnlychg1";
            this.xrTranOnlychg1.StylePriority.UseFont = false;
            this.xrTranOnlychg1.StylePriority.UseTextAlignment = false;
            this.xrTranOnlychg1.Text = "xrTranOnlychg1";
            this.xrTranOnlychg1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranOnlychg1.Weight = 0.6006152927386967D;
            // 
            // GroupTranOnlyIsin
            // 
            this.GroupTranOnlyIsin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTranOnlyIsincodeDisp,
            this.xrTranOnlyIsinname});
            this.GroupTranOnlyIsin.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("mflag", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("cisinshortname", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("cisincode", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTranOnlyIsin.HeightF = 18.5001F;
            this.GroupTranOnlyIsin.Name = "GroupTranOnlyIsin";
            // 
            // xrTranOnlyIsincodeDisp
            // 
            this.xrTranOnlyIsincodeDisp.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTranOnlyIsincodeDisp.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.cisincode")});
            this.xrTranOnlyIsincodeDisp.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            this.xrTranOnlyIsincodeDisp.LocationFloat = new DevExpress.Utils.PointFloat(5.66651F, 0F);
            this.xrTranOnlyIsincodeDisp.Name = "xrTranOnlyIsincodeDisp";
            this.xrTranOnlyIsincodeDisp.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTranOnlyIsincodeDisp.SizeF = new System.Drawing.SizeF(26.00019F, 11F);
            this.xrTranOnlyIsincodeDisp.StylePriority.UseBorders = false;
            this.xrTranOnlyIsincodeDisp.StylePriority.UseFont = false;
            this.xrTranOnlyIsincodeDisp.StylePriority.UseTextAlignment = false;
            this.xrTranOnlyIsincodeDisp.Text = "Date";
            this.xrTranOnlyIsincodeDisp.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTranOnlyIsincodeDisp.Visible = false;
            // 
            // xrTranOnlyIsinname
            // 
            this.xrTranOnlyIsinname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.CADDTIONALCHARGEDESC")});
            this.xrTranOnlyIsinname.LocationFloat = new DevExpress.Utils.PointFloat(39.33087F, 0F);
            this.xrTranOnlyIsinname.Name = "xrTranOnlyIsinname";
            this.xrTranOnlyIsinname.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTranOnlyIsinname.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTranOnlyIsinname.SizeF = new System.Drawing.SizeF(177.5F, 18.5001F);
            this.xrTranOnlyIsinname.Text = "xrTranOnlyIsinname";
            // 
            // GroupFooterTranOnly
            // 
            this.GroupFooterTranOnly.HeightF = 0F;
            this.GroupFooterTranOnly.Name = "GroupFooterTranOnly";
            // 
            // GroupFooterTranOnlyClient
            // 
            this.GroupFooterTranOnlyClient.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable41});
            this.GroupFooterTranOnlyClient.HeightF = 24.83349F;
            this.GroupFooterTranOnlyClient.KeepTogether = true;
            this.GroupFooterTranOnlyClient.Level = 1;
            this.GroupFooterTranOnlyClient.Name = "GroupFooterTranOnlyClient";
            // 
            // xrTable41
            // 
            this.xrTable41.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTable41.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            this.xrTable41.LocationFloat = new DevExpress.Utils.PointFloat(1.000047F, 2.33345F);
            this.xrTable41.Name = "xrTable41";
            this.xrTable41.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow120});
            this.xrTable41.SizeF = new System.Drawing.SizeF(800.1419F, 20F);
            this.xrTable41.StylePriority.UseBorders = false;
            this.xrTable41.StylePriority.UseFont = false;
            // 
            // xrTableRow120
            // 
            this.xrTableRow120.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrlblTranOnlyTotalfee1,
            this.xrTranOnlyTotSum1});
            this.xrTableRow120.Name = "xrTableRow120";
            this.xrTableRow120.Weight = 0.9230768209648987D;
            // 
            // xrlblTranOnlyTotalfee1
            // 
            this.xrlblTranOnlyTotalfee1.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            this.xrlblTranOnlyTotalfee1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrlblTranOnlyTotalfee1.Name = "xrlblTranOnlyTotalfee1";
            this.xrlblTranOnlyTotalfee1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrlblTranOnlyTotalfee1.SnapLineMargin = new DevExpress.XtraPrinting.PaddingInfo(2, 3, 0, 0, 100F);
            this.xrlblTranOnlyTotalfee1.StyleName = "DescriptionHeader";
            this.xrlblTranOnlyTotalfee1.StylePriority.UseBackColor = false;
            this.xrlblTranOnlyTotalfee1.StylePriority.UseFont = false;
            this.xrlblTranOnlyTotalfee1.StylePriority.UsePadding = false;
            this.xrlblTranOnlyTotalfee1.StylePriority.UseTextAlignment = false;
            this.xrlblTranOnlyTotalfee1.Text = "Total Fee";
            this.xrlblTranOnlyTotalfee1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrlblTranOnlyTotalfee1.Weight = 4.860658754285099D;
            // 
            // xrTranOnlyTotSum1
            // 
            this.xrTranOnlyTotSum1.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            this.xrTranOnlyTotSum1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.NCharge")});
            this.xrTranOnlyTotSum1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTranOnlyTotSum1.Name = "xrTranOnlyTotSum1";
            this.xrTranOnlyTotSum1.StylePriority.UseBackColor = false;
            this.xrTranOnlyTotSum1.StylePriority.UseFont = false;
            this.xrTranOnlyTotSum1.StylePriority.UseTextAlignment = false;
            xrSummary15.FormatString = "{0:0.00;-0.00; }";
            xrSummary15.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTranOnlyTotSum1.Summary = xrSummary15;
            this.xrTranOnlyTotSum1.Text = "xrTranOnlyTotSum1";
            this.xrTranOnlyTotSum1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranOnlyTotSum1.Weight = 3.2387213802149333D;
            // 
            // GroupTranOnlyClientId1
            // 
            this.GroupTranOnlyClientId1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable38});
            this.GroupTranOnlyClientId1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTranOnlyClientId1.HeightF = 28F;
            this.GroupTranOnlyClientId1.Level = 1;
            this.GroupTranOnlyClientId1.Name = "GroupTranOnlyClientId1";
            this.GroupTranOnlyClientId1.RepeatEveryPage = true;
            // 
            // xrTable38
            // 
            this.xrTable38.LocationFloat = new DevExpress.Utils.PointFloat(2F, 8F);
            this.xrTable38.Name = "xrTable38";
            this.xrTable38.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow113});
            this.xrTable38.SizeF = new System.Drawing.SizeF(799.4661F, 20F);
            // 
            // xrTableRow113
            // 
            this.xrTableRow113.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell17,
            this.xrTableCell215,
            this.xrTableCell216,
            this.xrTableCell1,
            this.xrTableCell5});
            this.xrTableRow113.Name = "xrTableRow113";
            this.xrTableRow113.Weight = 0.5714285714285714D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(224)), ((byte)(192)));
            this.xrTableCell17.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.StylePriority.UseBackColor = false;
            this.xrTableCell17.StylePriority.UseFont = false;
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.Text = "Statement of Transaction Charged -";
            this.xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell17.Weight = 2.2968006503660376D;
            // 
            // xrTableCell215
            // 
            this.xrTableCell215.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(128)));
            this.xrTableCell215.BorderColor = System.Drawing.Color.White;
            this.xrTableCell215.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell215.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell215.Name = "xrTableCell215";
            this.xrTableCell215.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell215.StyleName = "GroupHeader";
            this.xrTableCell215.StylePriority.UseFont = false;
            this.xrTableCell215.Text = "From Date";
            this.xrTableCell215.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell215.Weight = 0.8901912117955155D;
            // 
            // xrTableCell216
            // 
            this.xrTableCell216.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(128)));
            this.xrTableCell216.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell216.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cStartTransactiondate, "Text", "")});
            this.xrTableCell216.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell216.Name = "xrTableCell216";
            this.xrTableCell216.StyleName = "GroupHeader";
            this.xrTableCell216.StylePriority.UseBorders = false;
            this.xrTableCell216.StylePriority.UseFont = false;
            this.xrTableCell216.Text = "xrTableCell216";
            this.xrTableCell216.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell216.Weight = 1.3873344026489125D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(128)));
            this.xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.StyleName = "GroupHeader";
            this.xrTableCell1.StylePriority.UseBorders = false;
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.Text = "To Date";
            this.xrTableCell1.Weight = 0.5726574554697776D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(128)));
            this.xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cEndTransactiondate, "Text", "")});
            this.xrTableCell5.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.StyleName = "GroupHeader";
            this.xrTableCell5.StylePriority.UseBorders = false;
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.Text = "xrTableCell5";
            this.xrTableCell5.Weight = 2.9361301837054103D;
            // 
            // GroupTranOnlyClientId3
            // 
            this.GroupTranOnlyClientId3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable40});
            this.GroupTranOnlyClientId3.Expanded = false;
            this.GroupTranOnlyClientId3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTranOnlyClientId3.HeightF = 36.45833F;
            this.GroupTranOnlyClientId3.Level = 2;
            this.GroupTranOnlyClientId3.Name = "GroupTranOnlyClientId3";
            this.GroupTranOnlyClientId3.RepeatEveryPage = true;
            // 
            // xrTable40
            // 
            this.xrTable40.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 11.45833F);
            this.xrTable40.Name = "xrTable40";
            this.xrTable40.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow119});
            this.xrTable40.SizeF = new System.Drawing.SizeF(799.142F, 20F);
            // 
            // xrTableRow119
            // 
            this.xrTableRow119.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell226,
            this.xrTableCell227,
            this.xrTableCell229,
            this.xrTableCell228,
            this.xrTableCell230,
            this.xrTableCell231,
            this.xrTableCell232,
            this.xrTableCell233});
            this.xrTableRow119.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableRow119.Name = "xrTableRow119";
            this.xrTableRow119.StyleName = "HeaderStyle";
            this.xrTableRow119.StylePriority.UseFont = false;
            this.xrTableRow119.Weight = 1.3333333333333333D;
            // 
            // xrTableCell226
            // 
            this.xrTableCell226.Name = "xrTableCell226";
            this.xrTableCell226.Text = "Date";
            this.xrTableCell226.Weight = 0.33441338315946284D;
            // 
            // xrTableCell227
            // 
            this.xrTableCell227.Name = "xrTableCell227";
            this.xrTableCell227.Text = "Security";
            this.xrTableCell227.Weight = 0.6707511112439225D;
            // 
            // xrTableCell229
            // 
            this.xrTableCell229.Name = "xrTableCell229";
            this.xrTableCell229.Text = "Isin";
            this.xrTableCell229.Weight = 0.4448900217137962D;
            // 
            // xrTableCell228
            // 
            this.xrTableCell228.Name = "xrTableCell228";
            this.xrTableCell228.Text = "Charge Name";
            this.xrTableCell228.Weight = 0.5569848610418329D;
            // 
            // xrTableCell230
            // 
            this.xrTableCell230.Name = "xrTableCell230";
            this.xrTableCell230.Text = "B/S";
            this.xrTableCell230.Weight = 0.12867702299544082D;
            // 
            // xrTableCell231
            // 
            this.xrTableCell231.Name = "xrTableCell231";
            this.xrTableCell231.Text = "Quantity";
            this.xrTableCell231.Weight = 0.35032407770594554D;
            // 
            // xrTableCell232
            // 
            this.xrTableCell232.Name = "xrTableCell232";
            this.xrTableCell232.Text = "Value";
        }
    }
}
