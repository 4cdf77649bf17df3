/*
 * Lays out per-client charge groups with a group-running fee total, a hidden ledger summary, and
 * address headers.
 */
#pragma warning disable 1591
namespace BelmeRa.DAL.MobileReport
{
    using DevExpress.XtraReports.UI;
    using System.ComponentModel;
    using System.Drawing;
    
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Only sets properties, so the controls it touches must already be constructed before this
        /// runs.
        /// </summary>
        private void InitializeComponentPart7()
        {
            DevExpress.XtraReports.UI.XRSummary xrSummary5 = new DevExpress.XtraReports.UI.XRSummary();
            this.xrTranOnlyValue1.StylePriority.UseFont = false;
            this.xrTranOnlyValue1.StylePriority.UseTextAlignment = false;
            this.xrTranOnlyValue1.Text = "xrTranOnlyValue1";
            this.xrTranOnlyValue1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranOnlyValue1.Weight = 0.88036062039064441;
            this.xrTranOnlychg1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.NCharge", "{0:0.00;-0.00; }")});
            this.xrTranOnlychg1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrTranOnlychg1.Name = "xrTranOnlychg1";
            this.xrTranOnlychg1.StylePriority.UseFont = false;
            this.xrTranOnlychg1.StylePriority.UseTextAlignment = false;
            this.xrTranOnlychg1.Text = "xrTranOnlychg1";
            this.xrTranOnlychg1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranOnlychg1.Weight = 0.60061529273869669;
            this.GroupTranOnlyIsin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTranOnlyIsincodeDisp,
            this.xrTranOnlyIsinname});
            this.GroupTranOnlyIsin.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("mflag", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("cisinshortname", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("cisincode", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTranOnlyIsin.HeightF = 18.5001F;
            this.GroupTranOnlyIsin.Name = "GroupTranOnlyIsin";
            this.xrTranOnlyIsincodeDisp.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTranOnlyIsincodeDisp.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.cisincode")});
            this.xrTranOnlyIsincodeDisp.Font = new System.Drawing.Font("Times New Roman", 9F);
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
            this.xrTranOnlyIsinname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.CADDTIONALCHARGEDESC")});
            this.xrTranOnlyIsinname.LocationFloat = new DevExpress.Utils.PointFloat(39.33087F, 0F);
            this.xrTranOnlyIsinname.Name = "xrTranOnlyIsinname";
            this.xrTranOnlyIsinname.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTranOnlyIsinname.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTranOnlyIsinname.SizeF = new System.Drawing.SizeF(177.5F, 18.5001F);
            this.xrTranOnlyIsinname.Text = "xrTranOnlyIsinname";
            this.GroupFooterTranOnly.HeightF = 0F;
            this.GroupFooterTranOnly.Name = "GroupFooterTranOnly";
            this.GroupFooterTranOnlyClient.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable41});
            this.GroupFooterTranOnlyClient.HeightF = 24.83349F;
            this.GroupFooterTranOnlyClient.KeepTogether = true;
            this.GroupFooterTranOnlyClient.Level = 1;
            this.GroupFooterTranOnlyClient.Name = "GroupFooterTranOnlyClient";
            this.xrTable41.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTable41.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.xrTable41.LocationFloat = new DevExpress.Utils.PointFloat(1.000047F, 2.33345F);
            this.xrTable41.Name = "xrTable41";
            this.xrTable41.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow120});
            this.xrTable41.SizeF = new System.Drawing.SizeF(800.1419F, 20F);
            this.xrTable41.StylePriority.UseBorders = false;
            this.xrTable41.StylePriority.UseFont = false;
            this.xrTableRow120.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrlblTranOnlyTotalfee1,
            this.xrTranOnlyTotSum1});
            this.xrTableRow120.Name = "xrTableRow120";
            this.xrTableRow120.Weight = 0.92307682096489874;
            this.xrlblTranOnlyTotalfee1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
            this.xrlblTranOnlyTotalfee1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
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
            this.xrlblTranOnlyTotalfee1.Weight = 4.86065875428509;
            this.xrTranOnlyTotSum1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
            this.xrTranOnlyTotSum1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportTranscationOnlySC.NCharge")});
            this.xrTranOnlyTotSum1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.xrTranOnlyTotSum1.Name = "xrTranOnlyTotSum1";
            this.xrTranOnlyTotSum1.StylePriority.UseBackColor = false;
            this.xrTranOnlyTotSum1.StylePriority.UseFont = false;
            this.xrTranOnlyTotSum1.StylePriority.UseTextAlignment = false;
            xrSummary5.FormatString = "{0:0.00;-0.00; }";
            xrSummary5.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTranOnlyTotSum1.Summary = xrSummary5;
            this.xrTranOnlyTotSum1.Text = "xrTranOnlyTotSum1";
            this.xrTranOnlyTotSum1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTranOnlyTotSum1.Weight = 3.2387213802149333;
            this.GroupTranOnlyClientId1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable38});
            this.GroupTranOnlyClientId1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTranOnlyClientId1.HeightF = 28F;
            this.GroupTranOnlyClientId1.Level = 1;
            this.GroupTranOnlyClientId1.Name = "GroupTranOnlyClientId1";
            this.GroupTranOnlyClientId1.RepeatEveryPage = true;
            this.xrTable38.LocationFloat = new DevExpress.Utils.PointFloat(2F, 8F);
            this.xrTable38.Name = "xrTable38";
            this.xrTable38.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow113});
            this.xrTable38.SizeF = new System.Drawing.SizeF(799.4661F, 20F);
            this.xrTableRow113.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell17,
            this.xrTableCell215,
            this.xrTableCell216,
            this.xrTableCell1,
            this.xrTableCell5});
            this.xrTableRow113.Name = "xrTableRow113";
            this.xrTableRow113.Weight = 0.5714285714285714;
            this.xrTableCell17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.xrTableCell17.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.StylePriority.UseBackColor = false;
            this.xrTableCell17.StylePriority.UseFont = false;
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.Text = "Statement of Transaction Charged -";
            this.xrTableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell17.Weight = 2.2968006503660376;
            this.xrTableCell215.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.xrTableCell215.BorderColor = System.Drawing.Color.White;
            this.xrTableCell215.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell215.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell215.Name = "xrTableCell215";
            this.xrTableCell215.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell215.StyleName = "GroupHeader";
            this.xrTableCell215.StylePriority.UseFont = false;
            this.xrTableCell215.Text = "From Date";
            this.xrTableCell215.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell215.Weight = 0.8901912117955155;
            this.xrTableCell216.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.xrTableCell216.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell216.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cStartTransactiondate, "Text", "")});
            this.xrTableCell216.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell216.Name = "xrTableCell216";
            this.xrTableCell216.StyleName = "GroupHeader";
            this.xrTableCell216.StylePriority.UseBorders = false;
            this.xrTableCell216.StylePriority.UseFont = false;
            this.xrTableCell216.Text = "xrTableCell216";
            this.xrTableCell216.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell216.Weight = 1.3873344026489125;
            this.xrTableCell1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.StyleName = "GroupHeader";
            this.xrTableCell1.StylePriority.UseBorders = false;
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.Text = "To Date";
            this.xrTableCell1.Weight = 0.5726574554697776;
            this.xrTableCell5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cEndTransactiondate, "Text", "")});
            this.xrTableCell5.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.StyleName = "GroupHeader";
            this.xrTableCell5.StylePriority.UseBorders = false;
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.Text = "xrTableCell5";
            this.xrTableCell5.Weight = 2.9361301837054103;
            this.GroupTranOnlyClientId3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable40});
            this.GroupTranOnlyClientId3.Expanded = false;
            this.GroupTranOnlyClientId3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupTranOnlyClientId3.HeightF = 36.45833F;
            this.GroupTranOnlyClientId3.Level = 2;
            this.GroupTranOnlyClientId3.Name = "GroupTranOnlyClientId3";
            this.GroupTranOnlyClientId3.RepeatEveryPage = true;
            this.xrTable40.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 11.45833F);
            this.xrTable40.Name = "xrTable40";
            this.xrTable40.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow119});
            this.xrTable40.SizeF = new System.Drawing.SizeF(799.142F, 20F);
            this.xrTableRow119.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell226,
            this.xrTableCell227,
            this.xrTableCell229,
            this.xrTableCell228,
            this.xrTableCell230,
            this.xrTableCell231,
            this.xrTableCell232,
            this.xrTableCell233});
            this.xrTableRow119.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableRow119.Name = "xrTableRow119";
            this.xrTableRow119.StyleName = "HeaderStyle";
            this.xrTableRow119.StylePriority.UseFont = false;
            this.xrTableRow119.Weight = 1.3333333333333333;
            this.xrTableCell226.Name = "xrTableCell226";
            this.xrTableCell226.Text = "Date";
            this.xrTableCell226.Weight = 0.33441338315946284;
            this.xrTableCell227.Name = "xrTableCell227";
            this.xrTableCell227.Text = "Security";
            this.xrTableCell227.Weight = 0.6707511112439225;
            this.xrTableCell229.Name = "xrTableCell229";
            this.xrTableCell229.Text = "Isin";
            this.xrTableCell229.Weight = 0.4448900217137962;
            this.xrTableCell228.Name = "xrTableCell228";
            this.xrTableCell228.Text = "Charge Name";
            this.xrTableCell228.Weight = 0.5569848610418329;
            this.xrTableCell230.Name = "xrTableCell230";
            this.xrTableCell230.Text = "B/S";
            this.xrTableCell230.Weight = 0.12867702299544082;
            this.xrTableCell231.Name = "xrTableCell231";
            this.xrTableCell231.Text = "Quantity";
            this.xrTableCell231.Weight = 0.35032407770594554;
            this.xrTableCell232.Name = "xrTableCell232";
            this.xrTableCell232.Text = "Value";
            this.xrTableCell232.Weight = 0.6296442870595076;
            this.xrTableCell233.Name = "xrTableCell233";
            this.xrTableCell233.Text = " Charges";
            this.xrTableCell233.Weight = 0.42034919053434705;
            this.LedgerDetail.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.LedgerDet,
            this.GroupLedgerHeader1});
            this.LedgerDetail.Level = 0;
            this.LedgerDetail.Name = "LedgerDetail";
            this.LedgerDetail.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.LedgerDetail.Tag = "LedgerDetails";
            this.LedgerDetail.Visible = false;
            this.LedgerDet.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable55});
            this.LedgerDet.HeightF = 44.79167F;
            this.LedgerDet.KeepTogether = true;
            this.LedgerDet.Name = "LedgerDet";
            this.xrTable55.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable55.Name = "xrTable55";
            this.xrTable55.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow26,
            this.xrTableRow35});
            this.xrTable55.SizeF = new System.Drawing.SizeF(794.9986F, 40F);
            this.xrTableRow26.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell82,
            this.xrTableCell91,
            this.xrTableCell92,
            this.xrTableCell96});
            this.xrTableRow26.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableRow26.Name = "xrTableRow26";
            this.xrTableRow26.StyleName = "HeaderStyle";
            this.xrTableRow26.StylePriority.UseFont = false;
            this.xrTableRow26.Weight = 1.4117634387176168;
            this.xrTableCell82.Name = "xrTableCell82";
            this.xrTableCell82.Text = "Opening Balance";
            this.xrTableCell82.Weight = 1.5885420334493565;
            this.xrTableCell91.Name = "xrTableCell91";
            this.xrTableCell91.Text = "Current Payment";
            this.xrTableCell91.Weight = 1.6873470153511263;
            this.xrTableCell92.Name = "xrTableCell92";
            this.xrTableCell92.Text = "Other  Adjustment";
            this.xrTableCell92.Weight = 1.4632529979847242;
            this.xrTableCell96.Name = "xrTableCell96";
            this.xrTableCell96.Text = "Total    (Rs.)";
            this.xrTableCell96.Weight = 1.8961952679397907;
            this.xrTableRow35.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell238,
            this.xrTableCell241,
            this.xrTableCell317,
            this.xrTableCell319});
            this.xrTableRow35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.xrTableRow35.ForeColor = System.Drawing.Color.White;
            this.xrTableRow35.Name = "xrTableRow35";
            this.xrTableRow35.StyleName = "FooterStyle";
            this.xrTableRow35.StylePriority.UseFont = false;
            this.xrTableRow35.StylePriority.UseForeColor = false;
            this.xrTableRow35.Weight = 1.411763438717617;
            this.xrTableCell238.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalAccountingInfo.CPREVBAL")});
            this.xrTableCell238.Name = "xrTableCell238";
            this.xrTableCell238.StylePriority.UseTextAlignment = false;
            this.xrTableCell238.Text = "xrFirstBillLedOpBal1";
            this.xrTableCell238.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell238.Weight = 1.5885420334493565;
            this.xrTableCell241.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalAccountingInfo.CPAYBAL")});
            this.xrTableCell241.Name = "xrTableCell241";
            this.xrTableCell241.StylePriority.UseTextAlignment = false;
            this.xrTableCell241.Text = "xrFirstBillLedCurPay1";
            this.xrTableCell241.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell241.Weight = 1.687347015351126;
            this.xrTableCell317.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalAccountingInfo.COTHERBAL")});
            this.xrTableCell317.Name = "xrTableCell317";
            this.xrTableCell317.StylePriority.UseTextAlignment = false;
            this.xrTableCell317.Text = "xrFirstBillLedOthAdj1";
            this.xrTableCell317.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell317.Weight = 1.4632530184022916;
            this.xrTableCell319.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalAccountingInfo.CTOTALBAL")});
            this.xrTableCell319.Name = "xrTableCell319";
            this.xrTableCell319.StylePriority.UseTextAlignment = false;
            this.xrTableCell319.Text = "xrFirstBillLedTotbill1";
            this.xrTableCell319.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell319.Weight = 1.896195247522223;
            this.GroupLedgerHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2});
            this.GroupLedgerHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupLedgerHeader1.HeightF = 25.00003F;
            this.GroupLedgerHeader1.Name = "GroupLedgerHeader1";
            this.xrLabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel2.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.xrLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(350F, 2.5F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(104.427F, 16.66666F);
            this.xrLabel2.StylePriority.UseBorders = false;
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseForeColor = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "Ledger Details ";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.GroupHeader4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable5,
            this.xrTable30,
            this.xrLabel3});
            this.GroupHeader4.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader4.HeightF = 38.375F;
            this.GroupHeader4.Level = 6;
            this.GroupHeader4.Name = "GroupHeader4";
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(0.1982689F, 0F);
            this.xrTable5.Name = "xrTable5";
            this.xrTable5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4});
            this.xrTable5.SizeF = new System.Drawing.SizeF(800.2335F, 18F);
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell13});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1;
            this.xrTableCell13.CanShrink = true;
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.Text = "[Parameters.pcCompanyAddr1] [Parameters.pcCompanyAddr2] [Parameters.pcCompanyAddr" +
                "3] [Parameters.pcCompanyCitystatepin]";
            this.xrTableCell13.Weight = 3;
            this.xrTable30.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 18F);
            this.xrTable30.Name = "xrTable30";
            this.xrTable30.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow87});
            this.xrTable30.SizeF = new System.Drawing.SizeF(788.4317F, 18F);
            this.xrTableRow87.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell19});
            this.xrTableRow87.Name = "xrTableRow87";
            this.xrTableRow87.Weight = 0.71999999999999997;
            this.xrTableCell19.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pcCompanytelfaxmail, "Text", "")});
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell19.Text = "xrTableCell19";
            this.xrTableCell19.Weight = 3;
            this.pcCompanytelfaxmail.Description = "Parameter1";
            this.pcCompanytelfaxmail.Name = "pcCompanytelfaxmail";
            this.pcCompanytelfaxmail.Visible = false;
            this.xrLabel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientboid")});
            this.xrLabel3.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.xrLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(791.4318F, 18F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(6.926941F, 17.62505F);
            this.xrLabel3.StylePriority.UseBorders = false;
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseForeColor = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = "Ledger Details ";
            this.xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrLabel3.Visible = false;
            this.GroupHeader5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable32});
            this.GroupHeader5.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader5.HeightF = 120F;
            this.GroupHeader5.Level = 2;
            this.GroupHeader5.Name = "GroupHeader5";
            this.xrTable32.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable32.Name = "xrTable32";
            this.xrTable32.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow10,
            this.xrTableRow74,
            this.xrTableRow76,
            this.xrTableRow78,
            this.xrTableRow79,
            this.xrTableRow90});
            this.xrTable32.SizeF = new System.Drawing.SizeF(797.5819F, 120F);
            this.xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell3,
            this.xrTableCell7,
            this.xrTableCell22,
            this.xrTableCell172});
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Weight = 0.5714285714285714;
            this.xrTableCell3.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.StyleName = "DescriptionHeader";
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.Text = "Address ";
            this.xrTableCell3.Weight = 0.8410358166177476;
            this.xrTableCell7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientaddress1")});
            this.xrTableCell7.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.StyleName = "DescriptionDetails";
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.Text = "xrAddr1";
            this.xrTableCell7.Weight = 2.9321267788164724;
            this.xrTableCell22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell22.BorderColor = System.Drawing.Color.White;
            this.xrTableCell22.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell22.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell22.StylePriority.UseBackColor = false;
            this.xrTableCell22.StylePriority.UseBorderColor = false;
            this.xrTableCell22.StylePriority.UseBorders = false;
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.StylePriority.UsePadding = false;
            this.xrTableCell22.StylePriority.UseTextAlignment = false;
            this.xrTableCell22.Text = "Status";
            this.xrTableCell22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell22.Weight = 0.9758860431662286;
            this.xrTableCell172.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell172.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell172.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ccustomerstatus")});
            this.xrTableCell172.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell172.Name = "xrTableCell172";
            this.xrTableCell172.StylePriority.UseBackColor = false;
            this.xrTableCell172.StylePriority.UseBorders = false;
            this.xrTableCell172.StylePriority.UseFont = false;
            this.xrTableCell172.StylePriority.UseTextAlignment = false;
            this.xrTableCell172.Text = "xrStatus";
            this.xrTableCell172.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell172.Weight = 2.1179505629658477;
            this.xrTableRow74.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell173,
            this.xrTableCell177,
            this.xrTableCell182,
            this.xrTableCell183});
            this.xrTableRow74.Name = "xrTableRow74";
            this.xrTableRow74.Weight = 0.57142857142857129;
            this.xrTableCell173.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell173.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell173.Name = "xrTableCell173";
            this.xrTableCell173.StylePriority.UseBackColor = false;
            this.xrTableCell173.StylePriority.UseBorders = false;
            this.xrTableCell173.StylePriority.UseFont = false;
            this.xrTableCell173.Weight = 0.841035750910043;
            this.xrTableCell177.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientaddress2")});
            this.xrTableCell177.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell177.Name = "xrTableCell177";
            this.xrTableCell177.StyleName = "DescriptionDetails";
            this.xrTableCell177.StylePriority.UseFont = false;
            this.xrTableCell177.Text = "[cclientaddress2]";
            this.xrTableCell177.Weight = 2.932126614321215;
            this.xrTableCell182.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell182.BorderColor = System.Drawing.Color.White;
            this.xrTableCell182.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell182.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell182.Name = "xrTableCell182";
            this.xrTableCell182.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell182.StylePriority.UseBackColor = false;
            this.xrTableCell182.StylePriority.UseBorderColor = false;
            this.xrTableCell182.StylePriority.UseBorders = false;
            this.xrTableCell182.StylePriority.UseFont = false;
            this.xrTableCell182.StylePriority.UsePadding = false;
            this.xrTableCell182.StylePriority.UseTextAlignment = false;
            this.xrTableCell182.Text = "Sub Status";
            this.xrTableCell182.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell182.Weight = 0.9758860271912911;
            this.xrTableCell183.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell183.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell183.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cCustomerSubStatus")});
            this.xrTableCell183.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell183.Name = "xrTableCell183";
            this.xrTableCell183.StylePriority.UseBackColor = false;
            this.xrTableCell183.StylePriority.UseBorders = false;
            this.xrTableCell183.StylePriority.UseFont = false;
            this.xrTableCell183.StylePriority.UseTextAlignment = false;
            this.xrTableCell183.Text = "xrsubstatus";
            this.xrTableCell183.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell183.Weight = 2.1179508091437453;
            this.xrTableRow76.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell184,
            this.xrTableCell185,
            this.xrTableCell186,
            this.xrTableCell187});
            this.xrTableRow76.Name = "xrTableRow76";
            this.xrTableRow76.Weight = 0.5714285714285714;
            this.xrTableCell184.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell184.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell184.Name = "xrTableCell184";
            this.xrTableCell184.StylePriority.UseBackColor = false;
            this.xrTableCell184.StylePriority.UseBorders = false;
            this.xrTableCell184.Weight = 0.841035750910043;
            this.xrTableCell185.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientaddress3")});
            this.xrTableCell185.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell185.Name = "xrTableCell185";
            this.xrTableCell185.StyleName = "DescriptionDetails";
            this.xrTableCell185.StylePriority.UseFont = false;
            this.xrTableCell185.Text = "xrAddr3";
            this.xrTableCell185.Weight = 2.93212668002892;
            this.xrTableCell186.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell186.BorderColor = System.Drawing.Color.White;
            this.xrTableCell186.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell186.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell186.Name = "xrTableCell186";
            this.xrTableCell186.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell186.StylePriority.UseBackColor = false;
            this.xrTableCell186.StylePriority.UseBorderColor = false;
            this.xrTableCell186.StylePriority.UseBorders = false;
            this.xrTableCell186.StylePriority.UseFont = false;
            this.xrTableCell186.StylePriority.UsePadding = false;
            this.xrTableCell186.StylePriority.UseTextAlignment = false;
            this.xrTableCell186.Text = "Client Status";
            this.xrTableCell186.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell186.Weight = 0.9758860267393021;
            this.xrTableCell187.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell187.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell187.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cdpstatusdescription")});
            this.xrTableCell187.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell187.Name = "xrTableCell187";
            this.xrTableCell187.StylePriority.UseBackColor = false;
            this.xrTableCell187.StylePriority.UseBorders = false;
            this.xrTableCell187.StylePriority.UseFont = false;
            this.xrTableCell187.StylePriority.UseTextAlignment = false;
            this.xrTableCell187.Text = "xrclientstatus";
            this.xrTableCell187.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell187.Weight = 2.1179507438880294;
            this.xrTableRow78.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell188,
            this.xrTableCell189,
            this.xrTableCell190,
            this.xrTableCell191});
            this.xrTableRow78.Name = "xrTableRow78";
            this.xrTableRow78.Weight = 0.5714285714285714;
            this.xrTableCell188.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell188.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell188.Name = "xrTableCell188";
            this.xrTableCell188.StylePriority.UseBackColor = false;
            this.xrTableCell188.StylePriority.UseBorders = false;
            this.xrTableCell188.Weight = 0.841035750910043;
            this.xrTableCell189.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientcitystatPin")});
            this.xrTableCell189.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrTableCell189.Name = "xrTableCell189";
            this.xrTableCell189.StyleName = "DescriptionDetails";
            this.xrTableCell189.StylePriority.UseFont = false;
            this.xrTableCell189.Text = "xrAdd4";
            this.xrTableCell189.Weight = 2.93212668002892;
            this.xrTableCell190.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell190.BorderColor = System.Drawing.Color.White;
            this.xrTableCell190.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell190.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableCell190.Name = "xrTableCell190";
        }
    }
}
#pragma warning restore 1591
