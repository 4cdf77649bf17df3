/*
 * Sets up the GST tax-column headings and the cells, bindings and parameters of two group-footer
 * bands.
 */
using DevExpress.XtraPrinting;
using System.Drawing;
using DevExpress.Utils;

namespace BelmeRa.DAL.MobileReport {
    partial class RptMobileGlobalBillGST {
        /// <summary>
        /// Only assigns properties, so every control must already be constructed.
        /// </summary>
        private void InitializeComponentPart3() {
            #region widths
            xrToBillDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrToBillDate.StylePriority.UseBorderColor = false;
            xrToBillDate.StylePriority.UseBorderDashStyle = false;
            xrToBillDate.StylePriority.UseBorderWidth = false;
            xrToBillDate.StylePriority.UseFont = false;
            xrToBillDate.StylePriority.UsePadding = false;
            xrToBillDate.StylePriority.UseTextAlignment = false;
            xrToBillDate.Text = "xrtobilldate";
            xrToBillDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrToBillDate.Weight = 0.761279896958099;

            xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell61, xrTableCell27, xrTableCell34, xrTableCell35, xrTableCell36, xrTableCell18, xrTableCell37 });
            xrTableRow7.Name = "xrTableRow7";
            xrTableRow7.Weight = 0.8;

            xrTableCell61.BorderColor = System.Drawing.Color.White;
            xrTableCell61.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTableCell61.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell61.Name = "xrTableCell61";
            xrTableCell61.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell61.RowSpan = 2;
            xrTableCell61.StylePriority.UseBorderColor = false;
            xrTableCell61.StylePriority.UseBorders = false;
            xrTableCell61.StylePriority.UseFont = false;
            xrTableCell61.StylePriority.UsePadding = false;
            xrTableCell61.StylePriority.UseTextAlignment = false;
            xrTableCell61.Text = "Description";
            xrTableCell61.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell61.Weight = 1.48393799607929823;

            xrTableCell27.BorderColor = System.Drawing.Color.White;
            xrTableCell27.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            xrTableCell27.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTableCell27.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell27.Name = "xrTableCell27";
            xrTableCell27.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell27.RowSpan = 2;
            xrTableCell27.StylePriority.UseBorderColor = false;
            xrTableCell27.StylePriority.UseBorderDashStyle = false;
            xrTableCell27.StylePriority.UseBorders = false;
            xrTableCell27.StylePriority.UseFont = false;
            xrTableCell27.StylePriority.UsePadding = false;
            xrTableCell27.StylePriority.UseTextAlignment = false;
            xrTableCell27.Text = "Charges";
            xrTableCell27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell27.Weight = 0.58816937912261555;

            xrTableCell34.BorderColor = System.Drawing.Color.White;
            xrTableCell34.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell34.Name = "xrTableCell34";
            xrTableCell34.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell34.StylePriority.UseBorderColor = false;
            xrTableCell34.StylePriority.UseFont = false;
            xrTableCell34.StylePriority.UsePadding = false;
            xrTableCell34.StylePriority.UseTextAlignment = false;
            xrTableCell34.Text = "CGST";
            xrTableCell34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell34.Weight = 0.79515030719151438;

            xrTableCell35.BorderColor = System.Drawing.Color.White;
            xrTableCell35.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell35.Name = "xrTableCell35";
            xrTableCell35.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell35.StylePriority.UseBorderColor = false;
            xrTableCell35.StylePriority.UseFont = false;
            xrTableCell35.StylePriority.UsePadding = false;
            xrTableCell35.StylePriority.UseTextAlignment = false;
            xrTableCell35.Text = "SGST";
            xrTableCell35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell35.Weight = 0.86474399431639598;

            xrTableCell36.BorderColor = System.Drawing.Color.White;
            xrTableCell36.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell36.Name = "xrTableCell36";
            xrTableCell36.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell36.StylePriority.UseBorderColor = false;
            xrTableCell36.StylePriority.UseFont = false;
            xrTableCell36.StylePriority.UsePadding = false;
            xrTableCell36.StylePriority.UseTextAlignment = false;
            xrTableCell36.Text = "UTGST";
            xrTableCell36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell36.Weight = 0.890269081078171;

            xrTableCell18.BorderColor = System.Drawing.Color.White;
            xrTableCell18.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell18.Name = "xrTableCell18";
            xrTableCell18.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell18.StylePriority.UseBorderColor = false;
            xrTableCell18.StylePriority.UseFont = false;
            xrTableCell18.StylePriority.UsePadding = false;
            xrTableCell18.StylePriority.UseTextAlignment = false;
            xrTableCell18.Text = "IGST";
            xrTableCell18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell18.Weight = 0.81861074601892792;

            xrTableCell37.BorderColor = System.Drawing.Color.White;
            xrTableCell37.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            xrTableCell37.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTableCell37.BorderWidth = 0.2F;
            xrTableCell37.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell37.Name = "xrTableCell37";
            xrTableCell37.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell37.RowSpan = 2;
            xrTableCell37.StylePriority.UseBorderColor = false;
            xrTableCell37.StylePriority.UseBorderDashStyle = false;
            xrTableCell37.StylePriority.UseBorders = false;
            xrTableCell37.StylePriority.UseBorderWidth = false;
            xrTableCell37.StylePriority.UseFont = false;
            xrTableCell37.StylePriority.UsePadding = false;
            xrTableCell37.StylePriority.UseTextAlignment = false;
            xrTableCell37.Text = "Total";
            xrTableCell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell37.Weight = 0.71378191387778909;

            xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell62, xrTableCell59, xrTableCell42, xrTableCell38, xrTableCell43, xrTableCell39, xrTableCell55, xrTableCell40, xrTableCell56, xrTableCell41, xrTableCell63 });
            xrTableRow9.Name = "xrTableRow9";
            xrTableRow9.Weight = 0.8;

            xrTableCell62.Name = "xrTableCell62";
            xrTableCell62.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell62.StylePriority.UsePadding = false;
            xrTableCell62.StylePriority.UseTextAlignment = false;
            xrTableCell62.Text = "xrTableCell62";
            xrTableCell62.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell62.Weight = 1.4561616746321198;

            xrTableCell59.Name = "xrTableCell59";
            xrTableCell59.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell59.StylePriority.UsePadding = false;
            xrTableCell59.StylePriority.UseTextAlignment = false;
            xrTableCell59.Text = "xrTableCell59";
            xrTableCell59.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell59.Weight = 0.57716004206584291;

            xrTableCell42.BorderColor = System.Drawing.Color.White;
            xrTableCell42.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell42.Name = "xrTableCell42";
            xrTableCell42.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell42.StylePriority.UseBorderColor = false;
            xrTableCell42.StylePriority.UseFont = false;
            xrTableCell42.StylePriority.UsePadding = false;
            xrTableCell42.StylePriority.UseTextAlignment = false;
            xrTableCell42.Text = "(%)";
            xrTableCell42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell42.Weight = 0.36089602039879476;

            xrTableCell38.BorderColor = System.Drawing.Color.White;
            xrTableCell38.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell38.Name = "xrTableCell38";
            xrTableCell38.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell38.StylePriority.UseBorderColor = false;
            xrTableCell38.StylePriority.UseFont = false;
            xrTableCell38.StylePriority.UsePadding = false;
            xrTableCell38.StylePriority.UseTextAlignment = false;
            xrTableCell38.Text = "Amt.";
            xrTableCell38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell38.Weight = 0.41937084997113122;

            xrTableCell43.BorderColor = System.Drawing.Color.White;
            xrTableCell43.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell43.Name = "xrTableCell43";
            xrTableCell43.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell43.StylePriority.UseBorderColor = false;
            xrTableCell43.StylePriority.UseFont = false;
            xrTableCell43.StylePriority.UsePadding = false;
            xrTableCell43.StylePriority.UseTextAlignment = false;
            xrTableCell43.Text = "(%)";
            xrTableCell43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell43.Weight = 0.36199242140804794;

            xrTableCell39.BorderColor = System.Drawing.Color.White;
            xrTableCell39.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell39.Name = "xrTableCell39";
            xrTableCell39.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell39.StylePriority.UseBorderColor = false;
            xrTableCell39.StylePriority.UseFont = false;
            xrTableCell39.StylePriority.UsePadding = false;
            xrTableCell39.StylePriority.UseTextAlignment = false;
            xrTableCell39.Text = "Amt.";
            xrTableCell39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell39.Weight = 0.48656511979462724;

            xrTableCell55.BorderColor = System.Drawing.Color.White;
            xrTableCell55.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell55.Name = "xrTableCell55";
            xrTableCell55.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell55.StylePriority.UseBorderColor = false;
            xrTableCell55.StylePriority.UseFont = false;
            xrTableCell55.StylePriority.UsePadding = false;
            xrTableCell55.StylePriority.UseTextAlignment = false;
            xrTableCell55.Text = "(%)";
            xrTableCell55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell55.Weight = 0.39372700384485604;

            xrTableCell40.BorderColor = System.Drawing.Color.White;
            xrTableCell40.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell40.Name = "xrTableCell40";
            xrTableCell40.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell40.StylePriority.UseBorderColor = false;
            xrTableCell40.StylePriority.UseFont = false;
            xrTableCell40.StylePriority.UsePadding = false;
            xrTableCell40.StylePriority.UseTextAlignment = false;
            xrTableCell40.Text = "Amt.";
            xrTableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell40.Weight = 0.47987760843513905;

            xrTableCell56.BorderColor = System.Drawing.Color.White;
            xrTableCell56.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell56.Name = "xrTableCell56";
            xrTableCell56.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell56.StylePriority.UseBorderColor = false;
            xrTableCell56.StylePriority.UseFont = false;
            xrTableCell56.StylePriority.UsePadding = false;
            xrTableCell56.StylePriority.UseTextAlignment = false;
            xrTableCell56.Text = "(%)";
            xrTableCell56.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell56.Weight = 0.32933403344712142;

            xrTableCell41.BorderColor = System.Drawing.Color.White;
            xrTableCell41.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            xrTableCell41.Name = "xrTableCell41";
            xrTableCell41.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell41.StylePriority.UseBorderColor = false;
            xrTableCell41.StylePriority.UseFont = false;
            xrTableCell41.StylePriority.UsePadding = false;
            xrTableCell41.StylePriority.UseTextAlignment = false;
            xrTableCell41.Text = "Amt.";
            xrTableCell41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell41.Weight = 0.47395492827729443;

            xrTableCell63.BorderColor = System.Drawing.Color.White;
            xrTableCell63.Name = "xrTableCell63";
            xrTableCell63.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            xrTableCell63.StylePriority.UseBorderColor = false;
            xrTableCell63.StylePriority.UsePadding = false;
            xrTableCell63.StylePriority.UseTextAlignment = false;
            xrTableCell63.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell63.Weight = 0.70042102393001439;
            #endregion

            #region GroupFooterFirstBillCilentAckknowledge
            GroupFooterFirstBillCilentAckknowledge.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable57, xrLine1, xrTable44, xrlblFirstBillAckCompName, xrlblFirstBillAckTo });
            GroupFooterFirstBillCilentAckknowledge.Expanded = false;
            GroupFooterFirstBillCilentAckknowledge.HeightF = 156.4583F;
            GroupFooterFirstBillCilentAckknowledge.KeepTogether = true;
            GroupFooterFirstBillCilentAckknowledge.Level = 3;
            GroupFooterFirstBillCilentAckknowledge.Name = "GroupFooterFirstBillCilentAckknowledge";

            // xrTable57 (Pan / Service Tax table)
            xrTable57.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 59.99997F);
            xrTable57.Name = "xrTable57";
            xrTable57.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow48, xrTableRow49 });
            xrTable57.SizeF = new System.Drawing.SizeF(799.142F, 40F);
            xrTable57.StylePriority.UseTextAlignment = false;
            xrTable57.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            // Row 48 (Pan Number / Category of Service)
            xrTableRow48.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell44, xrTableCell45, xrTableCell79, xrTableCell126 });
            xrTableRow48.Name = "xrTableRow48";
            xrTableRow48.Weight = 0.8;

            xrTableCell44.BackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(212)), ((byte)(212)));
            xrTableCell44.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell44.Name = "xrTableCell44";
            // 2px left padding for label cells
            xrTableCell44.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrTableCell44.StylePriority.UseBackColor = false;
            xrTableCell44.StylePriority.UseBorders = false;
            xrTableCell44.StylePriority.UsePadding = false;
            xrTableCell44.StylePriority.UseTextAlignment = false;
            xrTableCell44.Text = "Pan Number";
            xrTableCell44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell44.Weight = 0.50219295363485929;

            xrTableCell45.BackColor = System.Drawing.Color.FromArgb(((byte)(238)), ((byte)(238)), ((byte)(238)));
            xrTableCell45.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(this.pcItPan, "Text", "") });
            xrTableCell45.Name = "xrTableCell45";
            xrTableCell45.StylePriority.UseBackColor = false;
            xrTableCell45.StylePriority.UseBorders = false;
            xrTableCell45.StylePriority.UseTextAlignment = false;
            xrTableCell45.Text = "xrTableCell45";
            xrTableCell45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell45.Weight = 1.245562387352023;

            // pcItPan parameter
            this.pcItPan.Name = "pcItPan";
            this.pcItPan.ValueInfo = "1234";
            this.pcItPan.Visible = false;

            xrTableCell79.BackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(212)), ((byte)(212)));
            xrTableCell79.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell79.Name = "xrTableCell79";
            xrTableCell79.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrTableCell79.StylePriority.UseBackColor = false;
            xrTableCell79.StylePriority.UseBorders = false;
            xrTableCell79.StylePriority.UsePadding = false;
            xrTableCell79.StylePriority.UseTextAlignment = false;
            xrTableCell79.Text = "Category of Service";
            xrTableCell79.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell79.Weight = 0.45980180642567;

            xrTableCell126.BackColor = System.Drawing.Color.FromArgb(((byte)(238)), ((byte)(238)), ((byte)(238)));
            xrTableCell126.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell126.Name = "xrTableCell126";
            xrTableCell126.StylePriority.UseBackColor = false;
            xrTableCell126.StylePriority.UseBorders = false;
            xrTableCell126.StylePriority.UseTextAlignment = false;
            xrTableCell126.Text = "Depository Services ";
            xrTableCell126.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell126.Weight = 0.79244285258744782;

            // Row 49 (Service Tax Reg. No.)
            xrTableRow49.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell123, xrTableCell124, xrTableCell162 });
            xrTableRow49.Name = "xrTableRow49";
            xrTableRow49.Weight = 0.7999999999999999;

            xrTableCell123.BackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(212)), ((byte)(212)));
            xrTableCell123.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell123.Name = "xrTableCell123";
            xrTableCell123.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrTableCell123.StylePriority.UseBackColor = false;
            xrTableCell123.StylePriority.UseBorders = false;
            xrTableCell123.StylePriority.UsePadding = false;
            xrTableCell123.StylePriority.UseTextAlignment = false;
            xrTableCell123.Text = "Service Tax Reg. No.";
            xrTableCell123.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell123.Weight = 0.50219295363485929;

            xrTableCell124.BackColor = System.Drawing.Color.FromArgb(((byte)(238)), ((byte)(238)), ((byte)(238)));
            xrTableCell124.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell124.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(this.pcStRegDate, "Text", "") });
            xrTableCell124.Name = "xrTableCell124";
            xrTableCell124.StylePriority.UseBackColor = false;
            xrTableCell124.StylePriority.UseBorders = false;
            xrTableCell124.StylePriority.UseTextAlignment = false;
            xrTableCell124.Text = "xrTableCell124";
            xrTableCell124.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell124.Weight = 1.245562387352023;

            // pcStRegDate parameter
            this.pcStRegDate.Name = "pcStRegDate";
            this.pcStRegDate.ValueInfo = "01/04/2012";
            this.pcStRegDate.Visible = false;

            xrTableCell162.BackColor = System.Drawing.Color.FromArgb(((byte)(238)), ((byte)(238)), ((byte)(238)));
            xrTableCell162.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell162.Name = "xrTableCell162";
            xrTableCell162.StylePriority.UseBackColor = false;
            xrTableCell162.StylePriority.UseBorders = false;
            xrTableCell162.Weight = 1.2522446590131178;

            // xrLine1
            xrLine1.LineStyle = DevExpress.Drawing.DXDashStyle.Dash;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(797.2637F, 12.58333F);

            // xrTable44 (First Bill Ack table)
            xrTable44.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 106.4584F);
            xrTable44.Name = "xrTable44";
            xrTable44.OddStyleName = "AlternetRow";
            xrTable44.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow128, xrTableRow130 });
            xrTable44.SizeF = new System.Drawing.SizeF(799.142F, 40.00001F);
            xrTable44.StylePriority.UseTextAlignment = false;
            xrTable44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            // Header row 128
            xrTableRow128.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableRow128.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell240, xrTableCell242, xrTableCell244, xrTableCell245, xrTableCell246, lblFirstBillAckBillAmt1, xrTableCell248 });
            xrTableRow128.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableRow128.Name = "xrTableRow128";
            xrTableRow128.StyleName = "HeaderStyle";
            xrTableRow128.StylePriority.UseBorders = false;
            xrTableRow128.StylePriority.UseFont = false;
            xrTableRow128.Weight = 1.2000009300140555;

            xrTableCell240.Name = "xrTableCell240";
            xrTableCell240.Text = "Bill From";
            xrTableCell240.Weight = 1.5751976962530003;
            xrTableCell242.Name = "xrTableCell242";
            xrTableCell242.Text = "Bill To";
            xrTableCell242.Weight = 1.4975024705240747;
            xrTableCell244.Name = "xrTableCell244";
            xrTableCell244.Text = "Client ID";
            xrTableCell244.Weight = 2.5087510206946435;
            xrTableCell245.Name = "xrTableCell245";
            xrTableCell245.Text = "Cheque";
            xrTableCell245.Weight = 1.623612951274985;
            xrTableCell246.Name = "xrTableCell246";
            xrTableCell246.Text = "Dated";
            xrTableCell246.Weight = 1.6537420430159617;
            lblFirstBillAckBillAmt1.Name = "lblFirstBillAckBillAmt1";
            lblFirstBillAckBillAmt1.Text = "Total Bill Amount ";
            lblFirstBillAckBillAmt1.Weight = 2.21811267023001;
            xrTableCell248.Name = "xrTableCell248";
            xrTableCell248.Text = "Total  ( Rs. )";
            xrTableCell248.Weight = 1.7577385147609572;

            // Data row 130
            xrTableRow130.BackColor = System.Drawing.Color.Transparent;
            xrTableRow130.BorderColor = System.Drawing.Color.FromArgb(((byte)(169)), ((byte)(169)), ((byte)(169)));
            xrTableRow130.Borders = ((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) | DevExpress.XtraPrinting.BorderSide.Bottom);
            xrTableRow130.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrFirstBillAckBillFrom1, xrFirstBillAckBillTo1, xrFirstBillAckClientId1, xrTableCell252, xrTableCell253, xrFirstBillAckBillAmt1, xrFirstBillAckBillRs1 });
            xrTableRow130.EvenStyleName = "AlternetRow";
            xrTableRow130.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            xrTableRow130.Name = "xrTableRow130";
            xrTableRow130.StyleName = "GroupHeader2";
            xrTableRow130.StylePriority.UseBackColor = false;
            xrTableRow130.StylePriority.UseBorderColor = false;
            xrTableRow130.StylePriority.UseBorders = false;
            xrTableRow130.StylePriority.UseFont = false;
            xrTableRow130.Weight = 1.2000008669990625;

            xrFirstBillAckBillFrom1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(this.p_cStartTransactiondate, "Text", "") });
            xrFirstBillAckBillFrom1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            xrFirstBillAckBillFrom1.Name = "xrFirstBillAckBillFrom1";
            xrFirstBillAckBillFrom1.StylePriority.UseFont = false;
            xrFirstBillAckBillFrom1.Text = "xrFirstBillAckBillFrom1";
            xrFirstBillAckBillFrom1.Weight = 1.5767201237392383;
            this.p_cStartTransactiondate.Name = "p_cStartTransactiondate";
            this.p_cStartTransactiondate.ValueInfo = "01/04/2012";
            this.p_cStartTransactiondate.Visible = false;

            xrFirstBillAckBillTo1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(this.p_cEndTransactiondate, "Text", "") });
            xrFirstBillAckBillTo1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            xrFirstBillAckBillTo1.Name = "xrFirstBillAckBillTo1";
            xrFirstBillAckBillTo1.StylePriority.UseFont = false;
            xrFirstBillAckBillTo1.Text = "xrFirstBillAckBillTo1";
            xrFirstBillAckBillTo1.Weight = 1.4959800430378367;
            this.p_cEndTransactiondate.Name = "p_cEndTransactiondate";
            this.p_cEndTransactiondate.ValueInfo = "30/04/2012";
            this.p_cEndTransactiondate.Visible = false;

            xrFirstBillAckClientId1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientboid") });
            xrFirstBillAckClientId1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            xrFirstBillAckClientId1.Name = "xrFirstBillAckClientId1";
            xrFirstBillAckClientId1.StylePriority.UseFont = false;
            xrFirstBillAckClientId1.Text = "xrFirstBillAckClientId1";
            xrFirstBillAckClientId1.Weight = 2.5087510206946435;

            xrTableCell252.Name = "xrTableCell252";
            xrTableCell252.Weight = 1.623612951274985;
            xrTableCell253.Name = "xrTableCell253";
            xrTableCell253.Weight = 1.6537420430159617;

            xrFirstBillAckBillAmt1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CBILLTOTAMT") });
            xrFirstBillAckBillAmt1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            xrFirstBillAckBillAmt1.Name = "xrFirstBillAckBillAmt1";
            xrFirstBillAckBillAmt1.StylePriority.UseFont = false;
            xrFirstBillAckBillAmt1.StylePriority.UseTextAlignment = false;
            xrFirstBillAckBillAmt1.Text = "xrFirstBillAckBillAmt1";
            xrFirstBillAckBillAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrFirstBillAckBillAmt1.Weight = 2.21811267023001;

            xrFirstBillAckBillRs1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CTOTAL") });
            xrFirstBillAckBillRs1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            xrFirstBillAckBillRs1.Name = "xrFirstBillAckBillRs1";
            xrFirstBillAckBillRs1.StylePriority.UseFont = false;
            xrFirstBillAckBillRs1.StylePriority.UseTextAlignment = false;
            xrFirstBillAckBillRs1.Text = "xrFirstBillAckBillRs1";
            xrFirstBillAckBillRs1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrFirstBillAckBillRs1.Weight = 1.7577385147609572;

            // xrlblFirstBillAckCompName
            xrlblFirstBillAckCompName.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrlblFirstBillAckCompName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(this.pcCompanyName, "Text", "") });
            xrlblFirstBillAckCompName.Font = new DevExpress.Drawing.DXFont("Times New Roman", 11F);
            xrlblFirstBillAckCompName.ForeColor = System.Drawing.Color.FromArgb(((byte)(85)), ((byte)(101)), ((byte)(138)));
            xrlblFirstBillAckCompName.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 25.91666F);
            xrlblFirstBillAckCompName.Name = "xrlblFirstBillAckCompName";
            // 2px left padding for title text
            xrlblFirstBillAckCompName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblFirstBillAckCompName.SizeF = new System.Drawing.SizeF(797.2637F, 20F);
            xrlblFirstBillAckCompName.StylePriority.UseBorders = false;
            xrlblFirstBillAckCompName.StylePriority.UseFont = false;
            xrlblFirstBillAckCompName.StylePriority.UseForeColor = false;
            xrlblFirstBillAckCompName.StylePriority.UseTextAlignment = false;
            xrlblFirstBillAckCompName.Text = "0";
            xrlblFirstBillAckCompName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            // xrlblFirstBillAckTo
            xrlblFirstBillAckTo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrlblFirstBillAckTo.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 12.58333F);
            xrlblFirstBillAckTo.Name = "xrlblFirstBillAckTo";
            // 2px left padding for "To" label
            xrlblFirstBillAckTo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblFirstBillAckTo.SizeF = new System.Drawing.SizeF(79.16666F, 13.33333F);
            xrlblFirstBillAckTo.StylePriority.UseBorders = false;
            xrlblFirstBillAckTo.StylePriority.UseTextAlignment = false;
            xrlblFirstBillAckTo.Text = "To";
            xrlblFirstBillAckTo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            #endregion

            #region GroupFooterFirstBillClientId
            GroupFooterFirstBillClientId.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable22, xrTable35, xrTable36 });
            GroupFooterFirstBillClientId.HeightF = 66.5417F;
            GroupFooterFirstBillClientId.KeepTogether = true;
            GroupFooterFirstBillClientId.Level = 1;
            GroupFooterFirstBillClientId.Name = "GroupFooterFirstBillClientId";
            GroupFooterFirstBillClientId.Tag = "BillLedger";

            // xrTable22
            xrTable22.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            xrTable22.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 22F);
            xrTable22.Name = "xrTable22";
            xrTable22.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow15 });
            xrTable22.SizeF = new System.Drawing.SizeF(795.9755F, 20F);
            xrTable22.StyleName = "HeaderStyle";
            xrTable22.StylePriority.UseBackColor = false;

            xrTableRow15.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrTableCell108, xrTableCell109, xrTableCell60 });
            xrTableRow15.Name = "xrTableRow15";
            xrTableRow15.StylePriority.UseTextAlignment = false;
            xrTableRow15.Weight = 0.576;

            xrTableCell108.BorderColor = System.Drawing.Color.Black;
            xrTableCell108.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell108.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell108.ForeColor = System.Drawing.Color.Black;
            xrTableCell108.Name = "xrTableCell108";
            xrTableCell108.StyleName = "DescriptionHeader";
            xrTableCell108.StylePriority.UseBorderColor = false;
            xrTableCell108.StylePriority.UseBorders = false;
            xrTableCell108.StylePriority.UseFont = false;
            xrTableCell108.StylePriority.UseForeColor = false;
            xrTableCell108.Text = "Service account Code (SAC) : ";
            xrTableCell108.Weight = 0.93743147455072652;

            xrTableCell109.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "nserviceaccode") });
            xrTableCell109.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell109.ForeColor = System.Drawing.Color.Black;
            xrTableCell109.Name = "xrTableCell109";
            xrTableCell109.StyleName = "DescriptionDetails";
            xrTableCell109.StylePriority.UseFont = false;
            xrTableCell109.StylePriority.UseForeColor = false;
            xrTableCell109.Weight = 0.49925539324839773;

            xrTableCell60.BackColor = System.Drawing.Color.FromArgb(((byte)(238)), ((byte)(238)), ((byte)(238)));
            xrTableCell60.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSACDESC") });
            xrTableCell60.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrTableCell60.ForeColor = System.Drawing.Color.Black;
            xrTableCell60.Name = "xrTableCell60";
            xrTableCell60.StylePriority.UseBackColor = false;
            xrTableCell60.StylePriority.UseFont = false;
            xrTableCell60.StylePriority.UseForeColor = false;
            xrTableCell60.Text = "xrTableCell60";
            xrTableCell60.Weight = 2.4736647110565573;

            // xrTable35
            xrTable35.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            xrTable35.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 0F);
            xrTable35.Name = "xrTable35";
            xrTable35.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow102 });
            xrTable35.SizeF = new System.Drawing.SizeF(798.4318F, 20F);
            xrTable35.StylePriority.UseBackColor = false;

            xrTableRow102.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrlblBillgrtot1, xrBillsumClientId1 });
            xrTableRow102.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            xrTableRow102.Name = "xrTableRow102";
            xrTableRow102.StylePriority.UseFont = false;
            xrTableRow102.Weight = 1.1111111111111112;

            xrlblBillgrtot1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrlblBillgrtot1.ForeColor = System.Drawing.Color.Black;
            xrlblBillgrtot1.Name = "xrlblBillgrtot1";
            xrlblBillgrtot1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            xrlblBillgrtot1.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            xrlblBillgrtot1.StylePriority.UseFont = false;
            xrlblBillgrtot1.StylePriority.UseForeColor = false;
            xrlblBillgrtot1.StylePriority.UsePadding = false;
            xrlblBillgrtot1.StylePriority.UseTextAlignment = false;
            xrlblBillgrtot1.Text = "Gross Total";
            xrlblBillgrtot1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrlblBillgrtot1.Weight = 18.106369368287079;

            xrBillsumClientId1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBILLTOTAMT", "{0:0.00;-0.00; }") });
            xrBillsumClientId1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrBillsumClientId1.ForeColor = System.Drawing.Color.Black;
            xrBillsumClientId1.Name = "xrBillsumClientId1";
            xrBillsumClientId1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            xrBillsumClientId1.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            xrBillsumClientId1.StylePriority.UseFont = false;
            xrBillsumClientId1.StylePriority.UseForeColor = false;
            xrBillsumClientId1.StylePriority.UsePadding = false;
            xrBillsumClientId1.StylePriority.UseTextAlignment = false;
            var dr = new DevExpress.XtraReports.UI.XRSummary();
            dr.FormatString = "{0:0.00;-0.00; }";
            xrBillsumClientId1.Summary = dr;
            xrBillsumClientId1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrBillsumClientId1.Weight = 8.9320970359041854;

            // xrTable36
            xrTable36.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 42.62506F);
            xrTable36.Name = "xrTable36";
            xrTable36.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow110 });
            xrTable36.SizeF = new System.Drawing.SizeF(796.2976F, 18F);
            xrTableRow110.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xrFirstBillReportnote21 });
            xrTableRow110.Name = "xrTableRow110";
            xrTableRow110.Weight = 3.085708904664996;

            xrFirstBillReportnote21.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding(this.BillNotesFilename, "Text", "") });
            xrFirstBillReportnote21.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7.8F);
            xrFirstBillReportnote21.Multiline = true;
            xrFirstBillReportnote21.Name = "xrFirstBillReportnote21";
            xrFirstBillReportnote21.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            xrFirstBillReportnote21.StylePriority.UseFont = false;
            xrFirstBillReportnote21.Text = "xrFirstBillReportnote21";
            xrFirstBillReportnote21.Weight = 3.6285904385825063;
            #endregion

            // BillNotesFilename parameter
            this.BillNotesFilename.Description = "Parameter1";
            this.BillNotesFilename.Name = "BillNotesFilename";
            this.BillNotesFilename.Visible = false;

            // Foot: GroupFirstBillCl1
            GroupFirstBillCl1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1, xrTable3 });
        }
    }
}
