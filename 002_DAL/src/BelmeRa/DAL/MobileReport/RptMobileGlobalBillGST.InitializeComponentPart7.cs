/*
 * Sets layout, labels and data bindings for the report's ledger, client-detail and GST header
 * bands, whose group headers key on cclientboid.
 */
#pragma warning disable 1591

namespace BelmeRa.DAL.MobileReport
{
    partial class RptMobileGlobalBillGST
    {
        private void InitializeComponentPart7()
        {
            this.xrTableCell232.Weight = 0.6296442870595076D;
            this.xrTableCell233.Name = "xrTableCell233";
            this.xrTableCell233.Text = " Charges";
            this.xrTableCell233.Weight = 0.42034919053434705D;
            this.LedgerDetail.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.LedgerDet,
            this.GroupLedgerHeader1});
            this.LedgerDetail.Level = 0;
            this.LedgerDetail.Name = "LedgerDetail";
            this.LedgerDetail.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.LedgerDetail.Tag = "LedgerDetails";
            this.LedgerDetail.Visible = false;
            // 
            // LedgerDet
            // 
            this.LedgerDet.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable55});
            this.LedgerDet.HeightF = 44.79167F;
            this.LedgerDet.KeepTogether = true;
            this.LedgerDet.Name = "LedgerDet";
            // 
            // xrTable55
            // 
            this.xrTable55.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable55.Name = "xrTable55";
            this.xrTable55.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow26,
            this.xrTableRow35});
            this.xrTable55.SizeF = new System.Drawing.SizeF(794.9986F, 40F);
            // 
            // xrTableRow26
            // 
            this.xrTableRow26.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell82,
            this.xrTableCell91,
            this.xrTableCell92,
            this.xrTableCell96});
            this.xrTableRow26.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableRow26.Name = "xrTableRow26";
            this.xrTableRow26.StyleName = "HeaderStyle";
            this.xrTableRow26.StylePriority.UseFont = false;
            this.xrTableRow26.Weight = 1.4117634387176168D;
            // 
            // xrTableCell82
            // 
            this.xrTableCell82.Name = "xrTableCell82";
            this.xrTableCell82.Text = "Opening Balance";
            this.xrTableCell82.Weight = 1.5885420334493565D;
            // 
            // xrTableCell91
            // 
            this.xrTableCell91.Name = "xrTableCell91";
            this.xrTableCell91.Text = "Current Payment";
            this.xrTableCell91.Weight = 1.6873470153511263D;
            // 
            // xrTableCell92
            // 
            this.xrTableCell92.Name = "xrTableCell92";
            this.xrTableCell92.Text = "Other  Adjustment";
            this.xrTableCell92.Weight = 1.4632529979847242D;
            // 
            // xrTableCell96
            // 
            this.xrTableCell96.Name = "xrTableCell96";
            this.xrTableCell96.Text = "Total    (Rs.)";
            this.xrTableCell96.Weight = 1.8961952679397907D;
            // 
            // xrTableRow35
            // 
            this.xrTableRow35.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell238,
            this.xrTableCell241,
            this.xrTableCell317,
            this.xrTableCell319});
            this.xrTableRow35.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTableRow35.ForeColor = System.Drawing.Color.White;
            this.xrTableRow35.Name = "xrTableRow35";
            this.xrTableRow35.StyleName = "FooterStyle";
            this.xrTableRow35.StylePriority.UseFont = false;
            this.xrTableRow35.StylePriority.UseForeColor = false;
            this.xrTableRow35.Weight = 1.411763438717617D;
            // 
            // xrTableCell238
            // 
            this.xrTableCell238.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalAccountingInfo.CPREVBAL")});
            this.xrTableCell238.Name = "xrTableCell238";
            this.xrTableCell238.StylePriority.UseTextAlignment = false;
            this.xrTableCell238.Text = "xrFirstBillLedOpBal1";
            this.xrTableCell238.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell238.Weight = 1.5885420334493565D;
            // 
            // xrTableCell241
            // 
            this.xrTableCell241.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalAccountingInfo.CPAYBAL")});
            this.xrTableCell241.Name = "xrTableCell241";
            this.xrTableCell241.StylePriority.UseTextAlignment = false;
            this.xrTableCell241.Text = "xrFirstBillLedCurPay1";
            this.xrTableCell241.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell241.Weight = 1.687347015351126D;
            // 
            // xrTableCell317
            // 
            this.xrTableCell317.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalAccountingInfo.COTHERBAL")});
            this.xrTableCell317.Name = "xrTableCell317";
            this.xrTableCell317.StylePriority.UseTextAlignment = false;
            this.xrTableCell317.Text = "xrFirstBillLedOthAdj1";
            this.xrTableCell317.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell317.Weight = 1.4632530184022916D;
            // 
            // xrTableCell319
            // 
            this.xrTableCell319.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalAccountingInfo.CTOTALBAL")});
            this.xrTableCell319.Name = "xrTableCell319";
            this.xrTableCell319.StylePriority.UseTextAlignment = false;
            this.xrTableCell319.Text = "xrFirstBillLedTotbill1";
            this.xrTableCell319.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell319.Weight = 1.896195247522223D;
            // 
            // GroupLedgerHeader1
            // 
            this.GroupLedgerHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2});
            this.GroupLedgerHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupLedgerHeader1.HeightF = 25.00003F;
            this.GroupLedgerHeader1.Name = "GroupLedgerHeader1";
            // 
            // xrLabel2
            // 
            this.xrLabel2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel2.ForeColor = System.Drawing.Color.FromArgb(85, 101, 138);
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
            // 
            // GroupHeader4
            // 
            this.GroupHeader4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable5,
            this.xrTable30,
            this.xrLabel3});
            this.GroupHeader4.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader4.HeightF = 38.375F;
            this.GroupHeader4.Level = 6;
            this.GroupHeader4.Name = "GroupHeader4";
            // 
            // xrTable5
            // 
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(0.1982689F, 0F);
            this.xrTable5.Name = "xrTable5";
            this.xrTable5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4});
            this.xrTable5.SizeF = new System.Drawing.SizeF(800.2335F, 18F);
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell13});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.CanShrink = true;
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.Text = "[Parameters.pcCompanyAddr1] [Parameters.pcCompanyAddr2] [Parameters.pcCompanyAddr" +
    "3] [Parameters.pcCompanyCitystatepin]";
            this.xrTableCell13.Weight = 3D;
            // 
            // xrTable30
            // 
            this.xrTable30.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 18F);
            this.xrTable30.Name = "xrTable30";
            this.xrTable30.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow87});
            this.xrTable30.SizeF = new System.Drawing.SizeF(788.4317F, 18F);
            // 
            // xrTableRow87
            // 
            this.xrTableRow87.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell19});
            this.xrTableRow87.Name = "xrTableRow87";
            this.xrTableRow87.Weight = 0.72D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pcCompanytelfaxmail, "Text", "")});
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell19.Text = "xrTableCell19";
            this.xrTableCell19.Weight = 3D;
            // 
            // pcCompanytelfaxmail
            // 
            this.pcCompanytelfaxmail.Description = "Parameter1";
            this.pcCompanytelfaxmail.Name = "pcCompanytelfaxmail";
            this.pcCompanytelfaxmail.Visible = false;

            // xrLabel3
            // 
            this.xrLabel3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientboid")});
            this.xrLabel3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel3.ForeColor = System.Drawing.Color.FromArgb(85, 101, 138);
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
            // 
            // GroupHeader5
            // 
            this.GroupHeader5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable32});
            this.GroupHeader5.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader5.HeightF = 120F;
            this.GroupHeader5.Level = 2;
            this.GroupHeader5.Name = "GroupHeader5";
            // 
            // xrTable32
            // 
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
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell3,
            this.xrTableCell7,
            this.xrTableCell22,
            this.xrTableCell172});
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Weight = 0.5714285714285714D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.StyleName = "DescriptionHeader";
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.Text = "Address ";
            this.xrTableCell3.Weight = 0.8410358166177476D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientaddress1")});
            this.xrTableCell7.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.StyleName = "DescriptionDetails";
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.Text = "xrAddr1";
            this.xrTableCell7.Weight = 2.9321267788164724D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.xrTableCell22.BorderColor = System.Drawing.Color.White;
            this.xrTableCell22.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell22.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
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
            this.xrTableCell22.Weight = 0.9758860431662286D;
            // 
            // xrTableCell172
            // 
            this.xrTableCell172.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.xrTableCell172.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell172.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ccustomerstatus")});
            this.xrTableCell172.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell172.Name = "xrTableCell172";
            this.xrTableCell172.StylePriority.UseBackColor = false;
            this.xrTableCell172.StylePriority.UseBorders = false;
            this.xrTableCell172.StylePriority.UseFont = false;
            this.xrTableCell172.StylePriority.UseTextAlignment = false;
            this.xrTableCell172.Text = "xrStatus";
            this.xrTableCell172.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell172.Weight = 2.1179505629658477D;
            // 
            // xrTableRow74
            // 
            this.xrTableRow74.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell173,
            this.xrTableCell177,
            this.xrTableCell182,
            this.xrTableCell183});
            this.xrTableRow74.Name = "xrTableRow74";
            this.xrTableRow74.Weight = 0.5714285714285713D;
            // 
            // xrTableCell173
            // 
            this.xrTableCell173.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.xrTableCell173.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell173.Name = "xrTableCell173";
            this.xrTableCell173.StylePriority.UseBackColor = false;
            this.xrTableCell173.StylePriority.UseBorders = false;
            this.xrTableCell173.StylePriority.UseFont = false;
            this.xrTableCell173.Weight = 0.841035750910043D;
            // 
            // xrTableCell177
            // 
            this.xrTableCell177.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientaddress2")});
            this.xrTableCell177.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell177.Name = "xrTableCell177";
            this.xrTableCell177.StyleName = "DescriptionDetails";
            this.xrTableCell177.StylePriority.UseFont = false;
            this.xrTableCell177.Text = "[cclientaddress2]";
            this.xrTableCell177.Weight = 2.932126614321215D;
            // 
            // xrTableCell182
            // 
            this.xrTableCell182.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.xrTableCell182.BorderColor = System.Drawing.Color.White;
            this.xrTableCell182.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell182.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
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
            this.xrTableCell182.Weight = 0.9758860271912911D;
            // 
            // xrTableCell183
            // 
            this.xrTableCell183.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.xrTableCell183.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell183.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cCustomerSubStatus")});
            this.xrTableCell183.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell183.Name = "xrTableCell183";
            this.xrTableCell183.StylePriority.UseBackColor = false;
            this.xrTableCell183.StylePriority.UseBorders = false;
            this.xrTableCell183.StylePriority.UseFont = false;
            this.xrTableCell183.StylePriority.UseTextAlignment = false;
            this.xrTableCell183.Text = "xrsubstatus";
            this.xrTableCell183.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell183.Weight = 2.1179508091437453D;
            // 
            // xrTableRow76
            // 
            this.xrTableRow76.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell184,
            this.xrTableCell185,
            this.xrTableCell186,
            this.xrTableCell187});
            this.xrTableRow76.Name = "xrTableRow76";
            this.xrTableRow76.Weight = 0.5714285714285714D;
            // 
            // xrTableCell184
            // 
            this.xrTableCell184.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.xrTableCell184.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell184.Name = "xrTableCell184";
            this.xrTableCell184.StylePriority.UseBackColor = false;
            this.xrTableCell184.StylePriority.UseBorders = false;
            this.xrTableCell184.Weight = 0.841035750910043D;
            // 
            // xrTableCell185
            // 
            this.xrTableCell185.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientaddress3")});
            this.xrTableCell185.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell185.Name = "xrTableCell185";
            this.xrTableCell185.StyleName = "DescriptionDetails";
            this.xrTableCell185.StylePriority.UseFont = false;
            this.xrTableCell185.Text = "xrAddr3";
            this.xrTableCell185.Weight = 2.93212668002892D;
            // 
            // xrTableCell186
            // 
            this.xrTableCell186.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.xrTableCell186.BorderColor = System.Drawing.Color.White;
            this.xrTableCell186.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell186.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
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
            this.xrTableCell186.Weight = 0.9758860267393021D;
            // 
            // xrTableCell187
            // 
            this.xrTableCell187.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.xrTableCell187.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell187.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cdpstatusdescription")});
            this.xrTableCell187.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell187.Name = "xrTableCell187";
            this.xrTableCell187.StylePriority.UseBackColor = false;
            this.xrTableCell187.StylePriority.UseBorders = false;
            this.xrTableCell187.StylePriority.UseFont = false;
            this.xrTableCell187.StylePriority.UseTextAlignment = false;
            this.xrTableCell187.Text = "xrclientstatus";
            this.xrTableCell187.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell187.Weight = 2.1179507438880294D;
            // 
            // xrTableRow78
            // 
            this.xrTableRow78.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell188,
            this.xrTableCell189,
            this.xrTableCell190,
            this.xrTableCell191});
            this.xrTableRow78.Name = "xrTableRow78";
            this.xrTableRow78.Weight = 0.5714285714285714D;
            // 
            // xrTableCell188
            // 
            this.xrTableCell188.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.xrTableCell188.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell188.Name = "xrTableCell188";
            this.xrTableCell188.StylePriority.UseBackColor = false;
            this.xrTableCell188.StylePriority.UseBorders = false;
            this.xrTableCell188.Weight = 0.841035750910043D;
            // 
            // xrTableCell189
            // 
            this.xrTableCell189.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientcitystatPin")});
            this.xrTableCell189.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell189.Name = "xrTableCell189";
            this.xrTableCell189.StyleName = "DescriptionDetails";
            this.xrTableCell189.StylePriority.UseFont = false;
            this.xrTableCell189.Text = "xrAdd4";
            this.xrTableCell189.Weight = 2.93212668002892D;
            // 
            // xrTableCell190
            // 
            this.xrTableCell190.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.xrTableCell190.BorderColor = System.Drawing.Color.White;
            this.xrTableCell190.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell190.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell190.Name = "xrTableCell190";
            this.xrTableCell190.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell190.StylePriority.UseBackColor = false;
            this.xrTableCell190.StylePriority.UseBorderColor = false;
            this.xrTableCell190.StylePriority.UseBorders = false;
            this.xrTableCell190.StylePriority.UseFont = false;
            this.xrTableCell190.StylePriority.UsePadding = false;
            this.xrTableCell190.StylePriority.UseTextAlignment = false;
            this.xrTableCell190.Text = "Due Date";
            this.xrTableCell190.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell190.Weight = 0.9758860271912911D;
            // 
            // xrTableCell191
            // 
            this.xrTableCell191.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.xrTableCell191.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell191.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cPrintDueDate, "Text", "")});
            this.xrTableCell191.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell191.Name = "xrTableCell191";
            this.xrTableCell191.StylePriority.UseBackColor = false;
            this.xrTableCell191.StylePriority.UseBorders = false;
            this.xrTableCell191.StylePriority.UseFont = false;
            this.xrTableCell191.StylePriority.UseTextAlignment = false;
            this.xrTableCell191.Text = "xrduedate";
            this.xrTableCell191.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell191.Weight = 2.1179507434360407D;
            // 
            // p_cPrintDueDate
            // 
            this.p_cPrintDueDate.Name = "p_cPrintDueDate";
            this.p_cPrintDueDate.ValueInfo = "01/04/2012";
            this.p_cPrintDueDate.Visible = false;
            // 
            // xrTableRow79
            // 
            this.xrTableRow79.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell192,
            this.xrTableCell193,
            this.xrTableCell194,
            this.xrTableCell195});
            this.xrTableRow79.Name = "xrTableRow79";
            this.xrTableRow79.Weight = 0.5714285714285713D;
            // 
            // xrTableCell192
            // 
            this.xrTableCell192.Name = "xrTableCell192";
            this.xrTableCell192.StyleName = "DescriptionHeader";
            this.xrTableCell192.StylePriority.UseBorders = false;
            this.xrTableCell192.StylePriority.UseFont = false;
            this.xrTableCell192.Weight = 0.841035750910043D;
            // 
            // xrTableCell193
            // 
            this.xrTableCell193.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTPHONEFAXNO")});
            this.xrTableCell193.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell193.Name = "xrTableCell193";
            this.xrTableCell193.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell193.StyleName = "DescriptionDetails";
            this.xrTableCell193.StylePriority.UseFont = false;
            this.xrTableCell193.Text = "xrAddr5";
            this.xrTableCell193.Weight = 2.932126741797705D;
            // 
            // xrTableCell194
            // 
            this.xrTableCell194.BackColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.xrTableCell194.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell194.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell194.Name = "xrTableCell194";
            this.xrTableCell194.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell194.StylePriority.UseBackColor = false;
            this.xrTableCell194.StylePriority.UseBorders = false;
            this.xrTableCell194.StylePriority.UseFont = false;
            this.xrTableCell194.StylePriority.UsePadding = false;
            this.xrTableCell194.StylePriority.UseTextAlignment = false;
            this.xrTableCell194.Text = "Category";
            this.xrTableCell194.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell194.Weight = 0.975847695993211D;
            // 
            // xrTableCell195
            // 
            this.xrTableCell195.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.xrTableCell195.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCUSTOMERCATEGORY")});
            this.xrTableCell195.Name = "xrTableCell195";
            this.xrTableCell195.StylePriority.UseBackColor = false;
            this.xrTableCell195.StylePriority.UseTextAlignment = false;
            this.xrTableCell195.Text = "xrClientCategory";
            this.xrTableCell195.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell195.Weight = 2.1179890128653356D;
            // 
            // xrTableRow90
            // 
            this.xrTableRow90.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell196,
            this.xrTableCell197,
            this.xrTableCell198,
            this.xrTableCell199});
            this.xrTableRow90.Name = "xrTableRow90";
            this.xrTableRow90.Weight = 0.5714285714285714D;
            // 
            // xrTableCell196
            // 
            this.xrTableCell196.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.xrTableCell196.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell196.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell196.Name = "xrTableCell196";
            this.xrTableCell196.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell196.StylePriority.UseBorders = false;
            this.xrTableCell196.StylePriority.UseFont = false;
            this.xrTableCell196.Text = "Second Holder";
            this.xrTableCell196.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell196.Weight = 0.841035750910043D;
            // 
            // xrTableCell197
            // 
            this.xrTableCell197.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.xrTableCell197.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell197.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cClientShName")});
            this.xrTableCell197.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell197.Name = "xrTableCell197";
            this.xrTableCell197.StylePriority.UseBackColor = false;
            this.xrTableCell197.StylePriority.UseBorders = false;
            this.xrTableCell197.StylePriority.UseFont = false;
            this.xrTableCell197.StylePriority.UseTextAlignment = false;
            this.xrTableCell197.Text = "xrBillSecondHolder";
            this.xrTableCell197.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell197.Weight = 2.9321266800289196D;
            // 
            // xrTableCell198
            // 
            this.xrTableCell198.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.xrTableCell198.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell198.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell198.Name = "xrTableCell198";
            this.xrTableCell198.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell198.StylePriority.UseFont = false;
            this.xrTableCell198.Text = "Third Holder";
            this.xrTableCell198.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell198.Weight = 0.9758476536657483D;
            // 
            // xrTableCell199
            // 
            this.xrTableCell199.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.xrTableCell199.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrTableCell199.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cClientThName")});
            this.xrTableCell199.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell199.Name = "xrTableCell199";
            this.xrTableCell199.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell199.StylePriority.UseBorders = false;
            this.xrTableCell199.StylePriority.UseFont = false;
            this.xrTableCell199.StylePriority.UseTextAlignment = false;
            this.xrTableCell199.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell199.Weight = 2.1179891169615837D;
            // 
            // GroupHeader6
            // 
            this.GroupHeader6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable29});
            this.GroupHeader6.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader6.HeightF = 20.00001F;
            this.GroupHeader6.Level = 3;
            this.GroupHeader6.Name = "GroupHeader6";
            this.GroupHeader6.RepeatEveryPage = true;
            // 
            // xrTable29
            // 
            this.xrTable29.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 1.40667E-05F);
            this.xrTable29.Name = "xrTable29";
            this.xrTable29.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow75});
            this.xrTable29.SizeF = new System.Drawing.SizeF(798.1418F, 20F);
            // 
            // xrTableRow75
            // 
            this.xrTableRow75.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell16,
            this.xrTableCell21,
            this.xrTableCell2,
            this.xrTableCell9});
            this.xrTableRow75.Name = "xrTableRow75";
            this.xrTableRow75.Weight = 0.8571427637217098D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.StyleName = "DescriptionHeader";
            this.xrTableCell16.StylePriority.UseFont = false;
            this.xrTableCell16.Text = "Client Name";
            this.xrTableCell16.Weight = 0.5585818494573561D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientname")});
            this.xrTableCell21.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.StyleName = "DescriptionDetails";
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.Text = "xrFirstBillClientName1";
            this.xrTableCell21.Weight = 1.9339678940131857D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.StyleName = "DescriptionHeader";
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.Text = "Client Id";
            this.xrTableCell2.Weight = 0.6449321219385142D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientboid")});
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.StyleName = "DescriptionDetails";
            this.xrTableCell9.Text = "xrTableCell9";
            this.xrTableCell9.Weight = 1.403737971767967D;
            // 
            // GroupHeader7
            // 
            this.GroupHeader7.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable14});
            this.GroupHeader7.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader7.HeightF = 21F;
            this.GroupHeader7.Level = 1;
            this.GroupHeader7.Name = "GroupHeader7";
            // 
            // xrTable14
            // 
            this.xrTable14.BackColor = System.Drawing.Color.FromArgb(255, 140, 0);
            this.xrTable14.LocationFloat = new DevExpress.Utils.PointFloat(1.5F, 1F);
            this.xrTable14.Name = "xrTable14";
            this.xrTable14.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow14});
            this.xrTable14.SizeF = new System.Drawing.SizeF(798.4316F, 20F);
            this.xrTable14.StyleName = "HeaderStyle";
            this.xrTable14.StylePriority.UseBackColor = false;
            // 
            // xrTableRow14
            // 
            this.xrTableRow14.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell104,
            this.xrTableCell105,
            this.xrTableCell106,
            this.xrTableCell107});
            this.xrTableRow14.Name = "xrTableRow14";
            this.xrTableRow14.StylePriority.UseTextAlignment = false;
            this.xrTableRow14.Weight = 0.576D;
            // 
            // xrTableCell104
            // 
            this.xrTableCell104.BorderColor = System.Drawing.Color.White;
            this.xrTableCell104.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell104.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell104.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell104.Name = "xrTableCell104";
            this.xrTableCell104.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell104.StyleName = "DescriptionHeader";
            this.xrTableCell104.StylePriority.UseBorderColor = false;
            this.xrTableCell104.StylePriority.UseBorders = false;
            this.xrTableCell104.StylePriority.UseFont = false;
            this.xrTableCell104.StylePriority.UseForeColor = false;
            this.xrTableCell104.Text = "Branch";
            this.xrTableCell104.Weight = 0.4774305584683863D;
            // 
            // xrTableCell105
            // 
            this.xrTableCell105.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cbranchname")});
            this.xrTableCell105.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell105.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell105.Name = "xrTableCell105";
            this.xrTableCell105.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell105.StyleName = "DescriptionDetails";
            this.xrTableCell105.StylePriority.UseFont = false;
            this.xrTableCell105.StylePriority.UseForeColor = false;
            this.xrTableCell105.Text = "xrTableCell102";
            this.xrTableCell105.Weight = 1.670921325719979D;
            // 
            // xrTableCell106
            // 
            this.xrTableCell106.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell106.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell106.Name = "xrTableCell106";
            this.xrTableCell106.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell106.StyleName = "DescriptionHeader";
            this.xrTableCell106.StylePriority.UseFont = false;
            this.xrTableCell106.StylePriority.UseForeColor = false;
            this.xrTableCell106.Text = "Family ";
            this.xrTableCell106.Weight = 0.563078225125079D;
            // 
            // xrTableCell107
            // 
            this.xrTableCell107.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cfamilyname")});
            this.xrTableCell107.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell107.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell107.Name = "xrTableCell107";
            this.xrTableCell107.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell107.StyleName = "DescriptionDetails";
            this.xrTableCell107.StylePriority.UseFont = false;
            this.xrTableCell107.StylePriority.UseForeColor = false;
            this.xrTableCell107.Weight = 1.2109874568067194D;
            // 
            // grpGstCl
            // 
            this.grpGstCl.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable15});
            this.grpGstCl.Expanded = false;
            this.grpGstCl.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.grpGstCl.HeightF = 20F;
            this.grpGstCl.Name = "grpGstCl";
            // 
            // xrTable15
            // 
            this.xrTable15.BackColor = System.Drawing.Color.FromArgb(255, 140, 0);
            this.xrTable15.LocationFloat = new DevExpress.Utils.PointFloat(1.5F, 0F);
            this.xrTable15.Name = "xrTable15";
            this.xrTable15.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow13});
            this.xrTable15.SizeF = new System.Drawing.SizeF(798.4316F, 20F);
            this.xrTable15.StyleName = "HeaderStyle";
            this.xrTable15.StylePriority.UseBackColor = false;
            // 
            // xrTableRow13
            // 
            this.xrTableRow13.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell67,
            this.xrTableCell68,
            this.xrTableCell69,
            this.xrTableCell70});
            this.xrTableRow13.Name = "xrTableRow13";
            this.xrTableRow13.StylePriority.UseTextAlignment = false;
            this.xrTableRow13.Weight = 0.576D;
            // 
            // xrTableCell67
            // 
            this.xrTableCell67.BorderColor = System.Drawing.Color.White;
            this.xrTableCell67.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell67.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell67.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell67.Name = "xrTableCell67";
            this.xrTableCell67.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell67.StyleName = "DescriptionHeader";
            this.xrTableCell67.StylePriority.UseBorderColor = false;
            this.xrTableCell67.StylePriority.UseBorders = false;
            this.xrTableCell67.StylePriority.UseFont = false;
            this.xrTableCell67.StylePriority.UseForeColor = false;
            this.xrTableCell67.Text = "Client GST No";
            this.xrTableCell67.Weight = 0.4774305959489568D;
            // 
            // xrTableCell68
            // 
            this.xrTableCell68.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.cclientgstno")});
            this.xrTableCell68.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell68.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell68.Name = "xrTableCell68";
            this.xrTableCell68.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
        }
    }
}

#pragma warning restore 1591
