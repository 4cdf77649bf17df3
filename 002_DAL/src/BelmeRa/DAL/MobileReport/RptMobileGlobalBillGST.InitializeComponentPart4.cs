/*
 * Lays out the bill-period, ledger, transaction and holdings bands; transactions are grouped by
 * client, by security and by the cfreeorder field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model;
using BelmeRa.DAL;
using DevExpress.XtraReports.Parameters;
using System.Data.SqlClient;
namespace BelmeRa.DAL.MobileReport { 
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Each summary resets with its group, so the footer totals cover a single cfreeorder
        /// group.
        /// </summary>
        private void InitializeComponentPart4()
        {
            var xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            var xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            var xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();

            // GroupFirstBillCl1
            this.GroupFirstBillCl1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
                new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupFirstBillCl1.HeightF = 49.50008F;
            this.GroupFirstBillCl1.Level = 1;
            this.GroupFirstBillCl1.Name = "GroupFirstBillCl1";
            this.GroupFirstBillCl1.RepeatEveryPage = true;

            // xrTable1
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 3F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow2 });
            this.xrTable1.SizeF = new System.Drawing.SizeF(798.0781F, 20F);
            this.xrTable1.StyleName = "GroupHeader";

            // xrTableRow2
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTableCell14, this.xrTableCell10, this.xrFirstBillFrom1, this.xrTableCell8, this.xrFirstBillTo1});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.8571427637217097D;

            // xrTableCell14
            this.xrTableCell14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell14.Name = "xrTableCell14";
            this.xrTableCell14.StylePriority.UseBorders = false;
            this.xrTableCell14.StylePriority.UseTextAlignment = false;
            this.xrTableCell14.Text = "Bill Details  - \t";
            this.xrTableCell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell14.Weight = 0.5550127636497338D;

            // xrTableCell10
            this.xrTableCell10.BackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(212)), ((byte)(212)));
            this.xrTableCell10.BorderColor = System.Drawing.Color.White;
            this.xrTableCell10.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell10.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell10.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell10.Name = "xrTableCell10";
            this.xrTableCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell10.StyleName = "GroupHeader";
            this.xrTableCell10.StylePriority.UseBorders = false;
            this.xrTableCell10.StylePriority.UseFont = false;
            this.xrTableCell10.StylePriority.UseForeColor = false;
            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            this.xrTableCell10.Text = "Bill From";
            this.xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell10.Weight = 0.42792568004861853D;

            // xrFirstBillFrom1
            this.xrFirstBillFrom1.BackColor = System.Drawing.Color.FromArgb(((byte)(238)), ((byte)(238)), ((byte)(238)));
            this.xrFirstBillFrom1.BorderColor = System.Drawing.Color.Transparent;
            this.xrFirstBillFrom1.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrFirstBillFrom1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding(this.p_cStartTransactiondate, "Text", "")});
            this.xrFirstBillFrom1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrFirstBillFrom1.Name = "xrFirstBillFrom1";
            this.xrFirstBillFrom1.StyleName = "GroupHeader";
            this.xrFirstBillFrom1.StylePriority.UseBorderColor = false;
            this.xrFirstBillFrom1.StylePriority.UseFont = false;
            this.xrFirstBillFrom1.Text = "xrFirstBillFrom1";
            this.xrFirstBillFrom1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrFirstBillFrom1.Weight = 0.5758614894599088D;

            // xrTableCell8
            this.xrTableCell8.BorderColor = System.Drawing.Color.Transparent;
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.StylePriority.UseBorderColor = false;
            this.xrTableCell8.Text = "Bill To";
            this.xrTableCell8.Weight = 0.4157453008754455D;

            // xrFirstBillTo1
            this.xrFirstBillTo1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding(this.p_cEndTransactiondate, "Text", "")});
            this.xrFirstBillTo1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrFirstBillTo1.Name = "xrFirstBillTo1";
            this.xrFirstBillTo1.StyleName = "GroupHeader";
            this.xrFirstBillTo1.StylePriority.UseFont = false;
            this.xrFirstBillTo1.Text = "xrFirstBillTo1";
            this.xrFirstBillTo1.Weight = 2.5599157083380732D;

            // xrTable3
            this.xrTable3.BackColor = System.Drawing.Color.FromArgb(255, 140, 0);
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 29.04176F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow8 });
            this.xrTable3.SizeF = new System.Drawing.SizeF(799.4316F, 20F);
            this.xrTable3.StyleName = "HeaderStyle";
            this.xrTable3.StylePriority.UseBackColor = false;

            // xrTableRow8
            this.xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTableCell6, this.xrTableCell12});
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.StylePriority.UseTextAlignment = false;
            this.xrTableRow8.Weight = 0.576D;

            // xrTableCell6
            this.xrTableCell6.BorderColor = System.Drawing.Color.White;
            this.xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell6.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.StylePriority.UseBorderColor = false;
            this.xrTableCell6.StylePriority.UseBorders = false;
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.Text = "Charge Description ";
            this.xrTableCell6.Weight = 2.6315118837326685D;

            // xrTableCell12
            this.xrTableCell12.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.StylePriority.UseFont = false;
            this.xrTableCell12.Text = "Charges";
            this.xrTableCell12.Weight = 1.2958183357273532D;

            // GroupFooter2
            this.GroupFooter2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrlblFirstBillLedHead, this.xrTable43 });
            this.GroupFooter2.HeightF = 76.04166F;
            this.GroupFooter2.Level = 2;
            this.GroupFooter2.Name = "GroupFooter2";

            // xrlblFirstBillLedHead
            this.xrlblFirstBillLedHead.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrlblFirstBillLedHead.Font = new DevExpress.Drawing.DXFont("Times New Roman", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrlblFirstBillLedHead.ForeColor = System.Drawing.Color.FromArgb(((byte)(85)), ((byte)(101)), ((byte)(138)));
            this.xrlblFirstBillLedHead.LocationFloat = new DevExpress.Utils.PointFloat(350F, 7.999974F);
            this.xrlblFirstBillLedHead.Name = "xrlblFirstBillLedHead";
            this.xrlblFirstBillLedHead.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblFirstBillLedHead.SizeF = new System.Drawing.SizeF(104.427F, 17.62505F);
            this.xrlblFirstBillLedHead.StylePriority.UseBorders = false;
            this.xrlblFirstBillLedHead.StylePriority.UseFont = false;
            this.xrlblFirstBillLedHead.StylePriority.UseForeColor = false;
            this.xrlblFirstBillLedHead.StylePriority.UseTextAlignment = false;
            this.xrlblFirstBillLedHead.Text = "Ledger Details ";
            this.xrlblFirstBillLedHead.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTable43
            this.xrTable43.LocationFloat = new DevExpress.Utils.PointFloat(0.1982641F, 32.62502F);
            this.xrTable43.Name = "xrTable43";
            this.xrTable43.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow127, this.xrTableRow129 });
            this.xrTable43.SizeF = new System.Drawing.SizeF(798.1418F, 40F);

            // xrTableRow127
            this.xrTableRow127.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTableCell78, this.xrTableCell234, this.xrTableCell235, this.xrTableCell239, this.xrTableCell243});
            this.xrTableRow127.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableRow127.Name = "xrTableRow127";
            this.xrTableRow127.StyleName = "HeaderStyle";
            this.xrTableRow127.StylePriority.UseFont = false;
            this.xrTableRow127.Weight = 1.4117634387176168D;

            // xrTableCell78
            this.xrTableCell78.Name = "xrTableCell78";
            this.xrTableCell78.Text = "Opening Balance";
            this.xrTableCell78.Weight = 1.1166937855868537D;

            // xrTableCell234
            this.xrTableCell234.Name = "xrTableCell234";
            this.xrTableCell234.Text = "Current Payment";
            this.xrTableCell234.Weight = 1.333688222180079D;

            // xrTableCell235
            this.xrTableCell235.Name = "xrTableCell235";
            this.xrTableCell235.Text = "Other  Adjustment";
            this.xrTableCell235.Weight = 1.043030285487656D;

            // xrTableCell239
            this.xrTableCell239.Name = "xrTableCell239";
            this.xrTableCell239.Text = "Current Bill";
            this.xrTableCell239.Weight = 1.7415337866075582D;

            // xrTableCell243
            this.xrTableCell243.Name = "xrTableCell243";
            this.xrTableCell243.Text = "Total    (Rs.)";
            this.xrTableCell243.Weight = 1.4003912348628507D;

            // xrTableRow129
            this.xrTableRow129.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrFirstBillLedOpBal1, this.xrFirstBillLedCurPay1, this.xrFirstBillLedOthAdj1, this.xrFirstBillLedCurBill1, this.xrFirstBillLedTotbill1});
            this.xrTableRow129.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTableRow129.ForeColor = System.Drawing.Color.White;
            this.xrTableRow129.Name = "xrTableRow129";
            this.xrTableRow129.StyleName = "FooterStyle";
            this.xrTableRow129.StylePriority.UseFont = false;
            this.xrTableRow129.StylePriority.UseForeColor = false;
            this.xrTableRow129.Weight = 1.411763438717617D;

            // xrFirstBillLedOpBal1
            this.xrFirstBillLedOpBal1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "CPREVBAL")});
            this.xrFirstBillLedOpBal1.Name = "xrFirstBillLedOpBal1";
            this.xrFirstBillLedOpBal1.StylePriority.UseTextAlignment = false;
            this.xrFirstBillLedOpBal1.Text = "xrFirstBillLedOpBal1";
            this.xrFirstBillLedOpBal1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrFirstBillLedOpBal1.Weight = 1.1166937855868537D;

            // xrFirstBillLedCurPay1
            this.xrFirstBillLedCurPay1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "CPAYBAL", "{0:0.00;-0.00; }")});
            this.xrFirstBillLedCurPay1.Name = "xrFirstBillLedCurPay1";
            this.xrFirstBillLedCurPay1.StylePriority.UseTextAlignment = false;
            this.xrFirstBillLedCurPay1.Text = "xrFirstBillLedCurPay1";
            this.xrFirstBillLedCurPay1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrFirstBillLedCurPay1.Weight = 1.333688222180079D;

            // xrFirstBillLedOthAdj1
            this.xrFirstBillLedOthAdj1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "COTHERBAL", "{0:0.00;-0.00; }")});
            this.xrFirstBillLedOthAdj1.Name = "xrFirstBillLedOthAdj1";
            this.xrFirstBillLedOthAdj1.StylePriority.UseTextAlignment = false;
            this.xrFirstBillLedOthAdj1.Text = "xrFirstBillLedOthAdj1";
            this.xrFirstBillLedOthAdj1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrFirstBillLedOthAdj1.Weight = 1.0430298601619912D;

            // xrFirstBillLedCurBill1
            this.xrFirstBillLedCurBill1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "CBILLTOTAMT", "{0:0.00;-0.00; }")});
            this.xrFirstBillLedCurBill1.Name = "xrFirstBillLedCurBill1";
            this.xrFirstBillLedCurBill1.StylePriority.UseTextAlignment = false;
            this.xrFirstBillLedCurBill1.Text = "xrFirstBillLedCurBill1";
            this.xrFirstBillLedCurBill1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrFirstBillLedCurBill1.Weight = 1.741534211933223D;

            // xrFirstBillLedTotbill1
            this.xrFirstBillLedTotbill1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "CTOTAL", "{0:0.00;-0.00; }")});
            this.xrFirstBillLedTotbill1.Name = "xrFirstBillLedTotbill1";
            this.xrFirstBillLedTotbill1.StylePriority.UseTextAlignment = false;
            this.xrFirstBillLedTotbill1.Text = "xrFirstBillLedTotbill1";
            this.xrFirstBillLedTotbill1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrFirstBillLedTotbill1.Weight = 1.4003912348628507D;

            // TransactAllDetail
            this.TransactAllDetail.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
                this.TransactAllDet, this.GroupTransactionAllTransactionType, this.GroupFooterTransactionAllTransactionType, this.GroupFooterTranAllIsin, this.GroupTransactionAllIsin, this.GroupTransactionAllClientId1, this.GroupTransactionAllClientId3});
            this.TransactAllDetail.Expanded = false;
            this.TransactAllDetail.Level = 5;
            this.TransactAllDetail.Name = "TransactAllDetail";
            this.TransactAllDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
            this.TransactAllDetail.ReportPrintOptions.PrintOnEmptyDataSource = false;

            // TransactAllDet
            this.TransactAllDet.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable20 });
            this.TransactAllDet.EvenStyleName = "EvenRow";
            this.TransactAllDet.HeightF = 25F;
            this.TransactAllDet.Name = "TransactAllDet";
            this.TransactAllDet.OddStyleName = "AlternetRow";

            // xrTable20
            this.xrTable20.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable20.Name = "xrTable20";
            this.xrTable20.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow55 });
            this.xrTable20.SizeF = new System.Drawing.SizeF(796.4756F, 20F);

            // xrTableRow55
            this.xrTableRow55.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTranallDate1, this.xrTranAllDesc1, this.xrTranAllDrQty1, this.xrTranAllCrQty1, this.xrTranAllRate1});
            this.xrTableRow55.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            this.xrTableRow55.Name = "xrTableRow55";
            this.xrTableRow55.StylePriority.UseFont = false;
            this.xrTableRow55.Weight = 0.8275860980348131D;

            // xrTranallDate1
            this.xrTranallDate1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.cdtransactiondate")});
            this.xrTranallDate1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTranallDate1.Name = "xrTranallDate1";
            this.xrTranallDate1.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTranallDate1.StylePriority.UseFont = false;
            this.xrTranallDate1.StylePriority.UseTextAlignment = false;
            this.xrTranallDate1.Text = "xrTranallDate1";
            this.xrTranallDate1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTranallDate1.Weight = 1.6675979568003598D;

            // xrTranAllDesc1
            this.xrTranAllDesc1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.CCDSLDESCRIPTION")});
            this.xrTranAllDesc1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTranAllDesc1.Name = "xrTranAllDesc1";
            this.xrTranAllDesc1.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTranAllDesc1.StylePriority.UseFont = false;
            this.xrTranAllDesc1.StylePriority.UseTextAlignment = false;
            this.xrTranAllDesc1.Text = "xrTranAllDesc1";
            this.xrTranAllDesc1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTranAllDesc1.Weight = 8.291011803665993D;

            // xrTranAllDrQty1
            this.xrTranAllDrQty1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.NDRQTY", "{0:0.000;-0.000; }")});
            this.xrTranAllDrQty1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTranAllDrQty1.Name = "xrTranAllDrQty1";
            this.xrTranAllDrQty1.StylePriority.UseFont = false;
            this.xrTranAllDrQty1.StylePriority.UseTextAlignment = false;
            this.xrTranAllDrQty1.Text = "xrTranAllDrQty1";
            this.xrTranAllDrQty1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranAllDrQty1.Weight = 2.2275915988887363D;

            // xrTranAllCrQty1
            this.xrTranAllCrQty1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.NCRQTY", "{0:0.000;-0.000; }")});
            this.xrTranAllCrQty1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTranAllCrQty1.Name = "xrTranAllCrQty1";
            this.xrTranAllCrQty1.StylePriority.UseFont = false;
            this.xrTranAllCrQty1.StylePriority.UseTextAlignment = false;
            this.xrTranAllCrQty1.Text = "xrTranAllCrQty1";
            this.xrTranAllCrQty1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranAllCrQty1.Weight = 2.357333499550079D;

            // xrTranAllRate1
            this.xrTranAllRate1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.TOTAL", "{0:0.00;-0.00; }")});
            this.xrTranAllRate1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTranAllRate1.Name = "xrTranAllRate1";
            this.xrTranAllRate1.StylePriority.UseFont = false;
            this.xrTranAllRate1.StylePriority.UseTextAlignment = false;
            this.xrTranAllRate1.Text = "xrTranAllRate1";
            this.xrTranAllRate1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranAllRate1.Weight = 2.460490108424973D;

            // GroupTransactionAllTransactionType
            this.GroupTransactionAllTransactionType.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable18 });
            this.GroupTransactionAllTransactionType.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
                new DevExpress.XtraReports.UI.GroupField("cfreeorder", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTransactionAllTransactionType.HeightF = 25F;
            this.GroupTransactionAllTransactionType.Name = "GroupTransactionAllTransactionType";
            this.GroupTransactionAllTransactionType.RepeatEveryPage = true;

            // xrTable18
            this.xrTable18.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable18.Name = "xrTable18";
            this.xrTable18.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow53 });
            this.xrTable18.SizeF = new System.Drawing.SizeF(797.5819F, 20F);
            this.xrTable18.StylePriority.UseTextAlignment = false;
            this.xrTable18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrTableRow53
            this.xrTableRow53.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTranAllTransactionType1});
            this.xrTableRow53.Name = "xrTableRow53";
            this.xrTableRow53.Weight = 2.3999992675783486D;

            // xrTranAllTransactionType1
            this.xrTranAllTransactionType1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.ctransactiontype")});
            this.xrTranAllTransactionType1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTranAllTransactionType1.Name = "xrTranAllTransactionType1";
            this.xrTranAllTransactionType1.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTranAllTransactionType1.StylePriority.UseFont = false;
            this.xrTranAllTransactionType1.Text = "xrTranAllTransactionType1";
            this.xrTranAllTransactionType1.Weight = 3.261453279757025D;

            // GroupFooterTransactionAllTransactionType
            this.GroupFooterTransactionAllTransactionType.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable19 });
            this.GroupFooterTransactionAllTransactionType.HeightF = 26.04167F;
            this.GroupFooterTransactionAllTransactionType.Name = "GroupFooterTransactionAllTransactionType";

            // xrTable19
            this.xrTable19.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable19.Name = "xrTable19";
            this.xrTable19.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow54 });
            this.xrTable19.SizeF = new System.Drawing.SizeF(797.5819F, 20F);

            // xrTableRow54
            this.xrTableRow54.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTableCell132, this.xrTableCell133, this.xrTranAllDrsum1, this.xrTranAllCrsum1, this.xrTranAllRateSum1});
            this.xrTableRow54.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrTableRow54.ForeColor = System.Drawing.Color.White;
            this.xrTableRow54.Name = "xrTableRow54";
            this.xrTableRow54.StyleName = "FooterStyle";
            this.xrTableRow54.StylePriority.UseFont = false;
            this.xrTableRow54.StylePriority.UseForeColor = false;
            this.xrTableRow54.Weight = 1.043478087802043D;

            // xrTableCell132
            this.xrTableCell132.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.cisinshortname")});
            this.xrTableCell132.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTableCell132.Name = "xrTableCell132";
            this.xrTableCell132.StylePriority.UseFont = false;
            this.xrTableCell132.StylePriority.UseTextAlignment = false;
            this.xrTableCell132.Text = "xrTableCell132";
            this.xrTableCell132.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell132.Weight = 1.102628058828658D;

            // xrTableCell133
            this.xrTableCell133.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.TOTALQty")});
            this.xrTableCell133.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTableCell133.Name = "xrTableCell133";
            this.xrTableCell133.StylePriority.UseFont = false;
            this.xrTableCell133.StylePriority.UseTextAlignment = false;
            this.xrTableCell133.Text = "xrTableCell133";
            this.xrTableCell133.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell133.Weight = 0.8229467352172553D;

            // xrTranAllDrsum1
            this.xrTranAllDrsum1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.NDRQTY")});
            this.xrTranAllDrsum1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTranAllDrsum1.Name = "xrTranAllDrsum1";
            this.xrTranAllDrsum1.StylePriority.UseFont = false;
            this.xrTranAllDrsum1.StylePriority.UseTextAlignment = false;
            xrSummary1.FormatString = "{0:0.000;-0.000; }";
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTranAllDrsum1.Summary = xrSummary1;
            this.xrTranAllDrsum1.Text = "xrTranAllDrsum1";
            this.xrTranAllDrsum1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranAllDrsum1.Weight = 0.4292603564967911D;

            // xrTranAllCrsum1
            this.xrTranAllCrsum1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.NCRQTY")});
            this.xrTranAllCrsum1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTranAllCrsum1.Name = "xrTranAllCrsum1";
            this.xrTranAllCrsum1.StylePriority.UseFont = false;
            this.xrTranAllCrsum1.StylePriority.UseTextAlignment = false;
            xrSummary2.FormatString = "{0:0.000;-0.000; }";
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTranAllCrsum1.Summary = xrSummary2;
            this.xrTranAllCrsum1.Text = "xrTranAllCrsum1";
            this.xrTranAllCrsum1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranAllCrsum1.Weight = 0.45426139525268255D;

            // xrTranAllRateSum1
            this.xrTranAllRateSum1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.TOTAL")});
            this.xrTranAllRateSum1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTranAllRateSum1.Name = "xrTranAllRateSum1";
            this.xrTranAllRateSum1.StylePriority.UseFont = false;
            this.xrTranAllRateSum1.StylePriority.UseTextAlignment = false;
            xrSummary3.FormatString = "{0:0.00;-0.00; }";
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTranAllRateSum1.Summary = xrSummary3;
            this.xrTranAllRateSum1.Text = "xrTranAllRateSum1";
            this.xrTranAllRateSum1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranAllRateSum1.Weight = 0.4779366609454621D;

            // GroupFooterTranAllIsin
            this.GroupFooterTranAllIsin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable28 });
            this.GroupFooterTranAllIsin.HeightF = 46F;
            this.GroupFooterTranAllIsin.Level = 3;
            this.GroupFooterTranAllIsin.Name = "GroupFooterTranAllIsin";

            // xrTable28
            this.xrTable28.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 10F);
            this.xrTable28.Name = "xrTable28";
            this.xrTable28.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow73, this.xrTableRow77 });
            this.xrTable28.SizeF = new System.Drawing.SizeF(797.405F, 36F);

            // xrTableRow73
            this.xrTableRow73.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTableCell100});
            this.xrTableRow73.Name = "xrTableRow73";
            this.xrTableRow73.Weight = 1.2D;

            // xrTableCell100
            this.xrTableCell100.Name = "xrTableCell100";
            this.xrTableCell100.Text = "Notes :-";
            this.xrTableCell100.Weight = 3D;

            // xrTableRow77
            this.xrTableRow77.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTranAllReportnote11});
            this.xrTableRow77.Name = "xrTableRow77";
            this.xrTableRow77.Weight = 1.2D;

            // xrTranAllReportnote11
            this.xrTranAllReportnote11.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding(this.TransactionNotes, "Text", "")});
            this.xrTranAllReportnote11.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7.8F);
            this.xrTranAllReportnote11.Multiline = true;
            this.xrTranAllReportnote11.Name = "xrTranAllReportnote11";
            this.xrTranAllReportnote11.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTranAllReportnote11.StylePriority.UseFont = false;
            this.xrTranAllReportnote11.Text = "xrTranAllReportnote11";
            this.xrTranAllReportnote11.Weight = 3D;

            // TransactionNotes
            this.TransactionNotes.Description = "Parameter1";
            this.TransactionNotes.Name = "TransactionNotes";
            this.TransactionNotes.Visible = false;

            // GroupTransactionAllIsin
            this.GroupTransactionAllIsin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable17 });
            this.GroupTransactionAllIsin.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
                new DevExpress.XtraReports.UI.GroupField("CISINSHORTNAMECODE", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTransactionAllIsin.HeightF = 23.95833F;
            this.GroupTransactionAllIsin.Level = 1;
            this.GroupTransactionAllIsin.Name = "GroupTransactionAllIsin";
            this.GroupTransactionAllIsin.RepeatEveryPage = true;

            // xrTable17
            this.xrTable17.BackColor = System.Drawing.Color.FromArgb(((byte)(176)), ((byte)(196)), ((byte)(222)));
            this.xrTable17.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable17.Name = "xrTable17";
            this.xrTable17.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow52 });
            this.xrTable17.SizeF = new System.Drawing.SizeF(796.4756F, 20F);
            this.xrTable17.StylePriority.UseBackColor = false;

            // xrTableRow52
            this.xrTableRow52.BackColor = System.Drawing.Color.FromArgb(((byte)(176)), ((byte)(196)), ((byte)(222)));
            this.xrTableRow52.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTableCell117, this.xrTranAllIsin1});
            this.xrTableRow52.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            this.xrTableRow52.Name = "xrTableRow52";
            this.xrTableRow52.StylePriority.UseBackColor = false;
            this.xrTableRow52.StylePriority.UseFont = false;
            this.xrTableRow52.Weight = 1.7142852471800538D;

            // xrTableCell117
            this.xrTableCell117.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.cisincode")});
            this.xrTableCell117.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTableCell117.Name = "xrTableCell117";
            this.xrTableCell117.StylePriority.UseFont = false;
            this.xrTableCell117.StylePriority.UseTextAlignment = false;
            this.xrTableCell117.Text = "xrTableCell117";
            this.xrTableCell117.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell117.Weight = 4.088824854822943D;

            // xrTranAllIsin1
            this.xrTranAllIsin1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportALLTranscationSC.cisinshortname")});
            this.xrTranAllIsin1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTranAllIsin1.Name = "xrTranAllIsin1";
            this.xrTranAllIsin1.StylePriority.UseFont = false;
            this.xrTranAllIsin1.StylePriority.UseTextAlignment = false;
            this.xrTranAllIsin1.Text = "xrTranAllIsin1";
            this.xrTranAllIsin1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTranAllIsin1.Weight = 13.021919644547825D;

            // GroupTransactionAllClientId1
            this.GroupTransactionAllClientId1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable2 });
            this.GroupTransactionAllClientId1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
                new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTransactionAllClientId1.HeightF = 34.45835F;
            this.GroupTransactionAllClientId1.Level = 4;
            this.GroupTransactionAllClientId1.Name = "GroupTransactionAllClientId1";
            this.GroupTransactionAllClientId1.RepeatEveryPage = true;

            // xrTable2
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(1.999982F, 7.000001F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow1 });
            this.xrTable2.SizeF = new System.Drawing.SizeF(799.4662F, 20F);
            this.xrTable2.StyleName = "GroupHeader";
            this.xrTable2.StylePriority.UseFont = false;

            // xrTableRow1
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTableCell26, this.xrTableCell28, this.xrTableCell29, this.xrTableCell30, this.xrTableCell31});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;

            // xrTableCell26
            this.xrTableCell26.Name = "xrTableCell26";
            this.xrTableCell26.Text = "Transaction Statement - ";
            this.xrTableCell26.Weight = 1.6099475043334088D;

            // xrTableCell28
            this.xrTableCell28.Name = "xrTableCell28";
            this.xrTableCell28.Text = "From Date";
            this.xrTableCell28.Weight = 0.6797367512132212D;

            // xrTableCell29
            this.xrTableCell29.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding(this.p_cStartTransactiondate, "Text", "")});
            this.xrTableCell29.Name = "xrTableCell29";
            this.xrTableCell29.Weight = 1.1934344506227093D;

            // xrTableCell30
            this.xrTableCell30.Name = "xrTableCell30";
            this.xrTableCell30.Text = "To Date";
            this.xrTableCell30.Weight = 0.7104354682802596D;

            // xrTableCell31
            this.xrTableCell31.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding(this.p_cEndTransactiondate, "Text", "")});
            this.xrTableCell31.Name = "xrTableCell31";
            this.xrTableCell31.Weight = 3.8191952974352175D;

            // GroupTransactionAllClientId3
            this.GroupTransactionAllClientId3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable16 });
            this.GroupTransactionAllClientId3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
                new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTransactionAllClientId3.HeightF = 29.16667F;
            this.GroupTransactionAllClientId3.Level = 2;
            this.GroupTransactionAllClientId3.Name = "GroupTransactionAllClientId3";
            this.GroupTransactionAllClientId3.RepeatEveryPage = true;

            // xrTable16
            this.xrTable16.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 5.41667F);
            this.xrTable16.Name = "xrTable16";
            this.xrTable16.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow51 });
            this.xrTable16.SizeF = new System.Drawing.SizeF(797.5819F, 20F);

            // xrTableRow51
            this.xrTableRow51.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrTableCell127, this.xrTableCell128, this.xrTableCell130, this.xrTableCell131, this.xrTableCell129});
            this.xrTableRow51.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableRow51.Name = "xrTableRow51";
            this.xrTableRow51.StyleName = "HeaderStyle";
            this.xrTableRow51.StylePriority.UseFont = false;
            this.xrTableRow51.Weight = 0.8000001220703311D;

            // xrTableCell127
            this.xrTableCell127.Name = "xrTableCell127";
            this.xrTableCell127.Text = "Date ";
            this.xrTableCell127.Weight = 0.3076565948138761D;

            // xrTableCell128
            this.xrTableCell128.Name = "xrTableCell128";
            this.xrTableCell128.Text = "Description";
            this.xrTableCell128.Weight = 1.5979973189493082D;

            // xrTableCell130
            this.xrTableCell130.Name = "xrTableCell130";
            this.xrTableCell130.Text = "Debit";
            this.xrTableCell130.Weight = 0.42481948338660513D;

            // xrTableCell131
            this.xrTableCell131.Name = "xrTableCell131";
            this.xrTableCell131.Text = "Credit";
            this.xrTableCell131.Weight = 0.44956230162585126D;

            // xrTableCell129
            this.xrTableCell129.Name = "xrTableCell129";
            this.xrTableCell129.Text = "Charges";
            this.xrTableCell129.Weight = 0.4667249491417041D;

            // HoldingDetail
            this.HoldingDetail.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
                this.HoldingDet, this.GroupFooterHoldingClientId, this.GroupHoldingTotal, this.GroupHoldingClientId1, this.GroupHoldingClientId3, this.GroupFooterHolding, this.GroupHeader3});
            this.HoldingDetail.Expanded = false;
            this.HoldingDetail.Level = 6;
            this.HoldingDetail.Name = "HoldingDetail";
            this.HoldingDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
            this.HoldingDetail.ReportPrintOptions.PrintOnEmptyDataSource = false;

            // HoldingDet
            this.HoldingDet.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable25 });
            this.HoldingDet.EvenStyleName = "EvenRow";
            this.HoldingDet.HeightF = 25F;
            this.HoldingDet.KeepTogether = true;
            this.HoldingDet.Name = "HoldingDet";
            this.HoldingDet.OddStyleName = "AlternetRow";

            // xrTable25
            this.xrTable25.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable25.Name = "xrTable25";
            this.xrTable25.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow69 });
            this.xrTable25.SizeF = new System.Drawing.SizeF(796.4756F, 20F);

            // xrTableRow69
            this.xrTableRow69.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                this.xrHoldcIsincode1, this.xrHoldcIsinname1, this.xrHoldcSettlementId1, this.xrHoldnHoldingQty1, this.xrHoldnHoldingRate1, this.xrHoldnMarketValue1});
            this.xrTableRow69.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.25F);
            this.xrTableRow69.Name = "xrTableRow69";
            this.xrTableRow69.StylePriority.UseFont = false;
            this.xrTableRow69.Weight = 1.5999999999999999D;

            // xrHoldcIsincode1
            this.xrHoldcIsincode1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.CISINCode")});
            this.xrHoldcIsincode1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrHoldcIsincode1.Name = "xrHoldcIsincode1";
            this.xrHoldcIsincode1.StylePriority.UseFont = false;
            this.xrHoldcIsincode1.StylePriority.UseTextAlignment = false;
            this.xrHoldcIsincode1.Text = "xrTableCell169";
            this.xrHoldcIsincode1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrHoldcIsincode1.Weight = 0.47655060314618763D;

            // xrHoldcIsinname1
            this.xrHoldcIsinname1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.CISINSHORTNAME")});
            this.xrHoldcIsinname1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrHoldcIsinname1.Name = "xrHoldcIsinname1";
            this.xrHoldcIsinname1.StylePriority.UseFont = false;
            this.xrHoldcIsinname1.StylePriority.UseTextAlignment = false;
            this.xrHoldcIsinname1.Text = "xrTableCell170";
            this.xrHoldcIsinname1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrHoldcIsinname1.Weight = 1.6338335674134898D;

            // xrHoldcSettlementId1
            this.xrHoldcSettlementId1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.CSETTLEMENTID")});
            this.xrHoldcSettlementId1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrHoldcSettlementId1.Name = "xrHoldcSettlementId1";
            this.xrHoldcSettlementId1.StylePriority.UseFont = false;
            this.xrHoldcSettlementId1.StylePriority.UseTextAlignment = false;
            this.xrHoldcSettlementId1.Text = "xrHoldcSettlementId1";
            this.xrHoldcSettlementId1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrHoldcSettlementId1.Weight = 0.4537439210281503D;

            // xrHoldnHoldingQty1
            this.xrHoldnHoldingQty1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.NHOLDINGQTY", "{0:0.000;-0.000; }")});
            this.xrHoldnHoldingQty1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrHoldnHoldingQty1.Name = "xrHoldnHoldingQty1";
            this.xrHoldnHoldingQty1.StylePriority.UseFont = false;
            this.xrHoldnHoldingQty1.StylePriority.UseTextAlignment = false;
            this.xrHoldnHoldingQty1.Text = "xrHoldnHoldingQty1";
            this.xrHoldnHoldingQty1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrHoldnHoldingQty1.Weight = 0.4116997003417582D;

            // xrHoldnHoldingRate1
            this.xrHoldnHoldingRate1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.nRATE", "{0:0.00;-0.00; }")});
            this.xrHoldnHoldingRate1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrHoldnHoldingRate1.Name = "xrHoldnHoldingRate1";
            this.xrHoldnHoldingRate1.StylePriority.UseFont = false;
            this.xrHoldnHoldingRate1.StylePriority.UseTextAlignment = false;
            this.xrHoldnHoldingRate1.Text = "xrHoldnHoldingRate1";
            this.xrHoldnHoldingRate1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrHoldnHoldingRate1.Weight = 0.3657475483905003D;

            // xrHoldnMarketValue1
            this.xrHoldnMarketValue1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.NAMT", "{0:0.00;-0.00; }")});
            this.xrHoldnMarketValue1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrHoldnMarketValue1.Name = "xrHoldnMarketValue1";
            this.xrHoldnMarketValue1.StylePriority.UseFont = false;
            this.xrHoldnMarketValue1.StylePriority.UseTextAlignment = false;
            this.xrHoldnMarketValue1.Text = "xrHoldnMarketValue1";
            this.xrHoldnMarketValue1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrHoldnMarketValue1.Weight = 0.5064817465532725D;

            // GroupFooterHoldingClientId
            this.GroupFooterHoldingClientId.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable27 });
            this.GroupFooterHoldingClientId.HeightF = 78.24996F;
            this.GroupFooterHoldingClientId.Level = 2;
            this.GroupFooterHoldingClientId.Name = "GroupFooterHoldingClientId";

            // xrTable27
            this.xrTable27.BorderColor = System.Drawing.Color.Transparent;
        }
    }
}
