 /*
  * Sets up the tax column headers, the acknowledgement slip bound to hidden parameters and data
  * fields, and the gross-total footer.
  */
 using System;
 using System.Collections.Generic;
 using System.ComponentModel;
 using System.Drawing;

 using DevExpress.XtraReports.UI;
 using DevExpress.XtraPrinting;
 using DevExpress.Utils;

 using Microsoft.Win32;
 using System.Data.OleDb;

 using System.Drawing.Printing;

 using System.Data.SqlClient;
 using BelmeRa.Model;

namespace BelmeRa.DAL.MobileReport
 {
     public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
     {
         /// <summary>
         /// A zero gross total prints blank, because the third section of its format string is a
         /// single space.
         /// </summary>
         private void InitializeComponentPart3()
         {
             this.xrToBillDate.BorderColor = System.Drawing.Color.White;
             this.xrToBillDate.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Double;
             this.xrToBillDate.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.cDENDTRANSACTIONDATE")});
             this.xrToBillDate.Font = new System.Drawing.Font("Times New Roman", 8F);

             this.xrToBillDate.Name = "xrToBillDate";
             this.xrToBillDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrToBillDate.StylePriority.UseBorderColor = false;
             this.xrToBillDate.StylePriority.UseBorderDashStyle = false;
             this.xrToBillDate.StylePriority.UseBorderWidth = false;
             this.xrToBillDate.StylePriority.UseFont = false;
             this.xrToBillDate.StylePriority.UsePadding = false;
             this.xrToBillDate.StylePriority.UseTextAlignment = false;
             this.xrToBillDate.Text = "xrtobilldate";
             this.xrToBillDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
             this.xrToBillDate.Weight = 0.761279896958099D;
             // 
             // xrTableRow7
             // 
             this.xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell61,
            this.xrTableCell27,
            this.xrTableCell34,
            this.xrTableCell35,
            this.xrTableCell36,
            this.xrTableCell18,
            this.xrTableCell37});
             this.xrTableRow7.Name = "xrTableRow7";
             this.xrTableRow7.Weight = 0.8D;
             // 
             // xrTableCell61
             // 
             this.xrTableCell61.BorderColor = System.Drawing.Color.White;
             this.xrTableCell61.Borders = DevExpress.XtraPrinting.BorderSide.All;
             this.xrTableCell61.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell61.Name = "xrTableCell61";
             this.xrTableCell61.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell61.RowSpan = 2;
             this.xrTableCell61.StylePriority.UseBorderColor = false;
             this.xrTableCell61.StylePriority.UseBorders = false;
             this.xrTableCell61.StylePriority.UseFont = false;
             this.xrTableCell61.StylePriority.UsePadding = false;
             this.xrTableCell61.StylePriority.UseTextAlignment = false;
             this.xrTableCell61.Text = "Description";
             this.xrTableCell61.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell61.Weight = 1.4839379960792982D;
             // 
             // xrTableCell27
             // 
             this.xrTableCell27.BorderColor = System.Drawing.Color.White;
             this.xrTableCell27.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
             this.xrTableCell27.Borders = DevExpress.XtraPrinting.BorderSide.All;
             this.xrTableCell27.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell27.Name = "xrTableCell27";
             this.xrTableCell27.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell27.RowSpan = 2;
             this.xrTableCell27.StylePriority.UseBorderColor = false;
             this.xrTableCell27.StylePriority.UseBorderDashStyle = false;
             this.xrTableCell27.StylePriority.UseBorders = false;
             this.xrTableCell27.StylePriority.UseFont = false;
             this.xrTableCell27.StylePriority.UsePadding = false;
             this.xrTableCell27.StylePriority.UseTextAlignment = false;
             this.xrTableCell27.Text = "Charges";
             this.xrTableCell27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell27.Weight = 0.58816937912261565D;

             // 
             // xrTableCell34
             // 
             this.xrTableCell34.BorderColor = System.Drawing.Color.White;
             this.xrTableCell34.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell34.Name = "xrTableCell34";
             this.xrTableCell34.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell34.StylePriority.UseBorderColor = false;
             this.xrTableCell34.StylePriority.UseFont = false;
             this.xrTableCell34.StylePriority.UsePadding = false;
             this.xrTableCell34.StylePriority.UseTextAlignment = false;
             this.xrTableCell34.Text = "CGST";
             this.xrTableCell34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell34.Weight = 0.7951503071915144D;
             // 
             // xrTableCell35
             // 
             this.xrTableCell35.BorderColor = System.Drawing.Color.White;
             this.xrTableCell35.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell35.Name = "xrTableCell35";
             this.xrTableCell35.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell35.StylePriority.UseBorderColor = false;
             this.xrTableCell35.StylePriority.UseFont = false;
             this.xrTableCell35.StylePriority.UsePadding = false;
             this.xrTableCell35.StylePriority.UseTextAlignment = false;
             this.xrTableCell35.Text = "SGST";
             this.xrTableCell35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell35.Weight = 0.864743994316396D;
             // 
             // xrTableCell36
             // 
             this.xrTableCell36.BorderColor = System.Drawing.Color.White;
             this.xrTableCell36.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell36.Name = "xrTableCell36";
             this.xrTableCell36.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell36.StylePriority.UseBorderColor = false;
             this.xrTableCell36.StylePriority.UseFont = false;
             this.xrTableCell36.StylePriority.UsePadding = false;
             this.xrTableCell36.StylePriority.UseTextAlignment = false;
             this.xrTableCell36.Text = "UTGST";
             this.xrTableCell36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell36.Weight = 0.8902690810781709D;
             // 
             // xrTableCell18
             // 
             this.xrTableCell18.BorderColor = System.Drawing.Color.White;
             this.xrTableCell18.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell18.Name = "xrTableCell18";
             this.xrTableCell18.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell18.StylePriority.UseBorderColor = false;
             this.xrTableCell18.StylePriority.UseFont = false;
             this.xrTableCell18.StylePriority.UsePadding = false;
             this.xrTableCell18.StylePriority.UseTextAlignment = false;
             this.xrTableCell18.Text = "IGST";
             this.xrTableCell18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell18.Weight = 0.8186107460189279D;
             // 
             // xrTableCell37
             // 
             this.xrTableCell37.BorderColor = System.Drawing.Color.White;
             this.xrTableCell37.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
             this.xrTableCell37.Borders = DevExpress.XtraPrinting.BorderSide.All;
             this.xrTableCell37.BorderWidth = 0.2f;
             this.xrTableCell37.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell37.Name = "xrTableCell37";
             this.xrTableCell37.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell37.RowSpan = 2;
             this.xrTableCell37.StylePriority.UseBorderColor = false;
             this.xrTableCell37.StylePriority.UseBorderDashStyle = false;
             this.xrTableCell37.StylePriority.UseBorders = false;
             this.xrTableCell37.StylePriority.UseBorderWidth = false;
             this.xrTableCell37.StylePriority.UseFont = false;
             this.xrTableCell37.StylePriority.UsePadding = false;
             this.xrTableCell37.StylePriority.UseTextAlignment = false;
             this.xrTableCell37.Text = "Total";
             this.xrTableCell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell37.Weight = 0.71378191387778907D;
             // 
             // xrTableRow9
             // 
             this.xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell62,
            this.xrTableCell59,
            this.xrTableCell42,
            this.xrTableCell38,
            this.xrTableCell43,
            this.xrTableCell39,
            this.xrTableCell55,
            this.xrTableCell40,
            this.xrTableCell56,
            this.xrTableCell41,
            this.xrTableCell63});
             this.xrTableRow9.Name = "xrTableRow9";
             this.xrTableRow9.Weight = 0.8D;
             // 
             // xrTableCell62
             // 
             this.xrTableCell62.Name = "xrTableCell62";
             this.xrTableCell62.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell62.StylePriority.UsePadding = false;
             this.xrTableCell62.StylePriority.UseTextAlignment = false;
             this.xrTableCell62.Text = "xrTableCell62";
             this.xrTableCell62.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell62.Weight = 1.4561616746321198D;
             // 
             // xrTableCell59
             // 
             this.xrTableCell59.Name = "xrTableCell59";
             this.xrTableCell59.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell59.StylePriority.UsePadding = false;
             this.xrTableCell59.StylePriority.UseTextAlignment = false;
             this.xrTableCell59.Text = "xrTableCell59";
             this.xrTableCell59.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell59.Weight = 0.57716004206584293D;
             // 
             // xrTableCell42
             // 
             this.xrTableCell42.BorderColor = System.Drawing.Color.White;
             this.xrTableCell42.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell42.Name = "xrTableCell42";
             this.xrTableCell42.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell42.StylePriority.UseBorderColor = false;
             this.xrTableCell42.StylePriority.UseFont = false;
             this.xrTableCell42.StylePriority.UsePadding = false;
             this.xrTableCell42.StylePriority.UseTextAlignment = false;
             this.xrTableCell42.Text = "(%)";
             this.xrTableCell42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell42.Weight = 0.36089602039879476D;
             // 
             // xrTableCell38
             // 
             this.xrTableCell38.BorderColor = System.Drawing.Color.White;
             this.xrTableCell38.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell38.Name = "xrTableCell38";
             this.xrTableCell38.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell38.StylePriority.UseBorderColor = false;
             this.xrTableCell38.StylePriority.UseFont = false;
             this.xrTableCell38.StylePriority.UsePadding = false;
             this.xrTableCell38.StylePriority.UseTextAlignment = false;
             this.xrTableCell38.Text = "Amt.";
             this.xrTableCell38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell38.Weight = 0.4193708499711312D;
             // 
             // xrTableCell43
             // 
             this.xrTableCell43.BorderColor = System.Drawing.Color.White;
             this.xrTableCell43.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell43.Name = "xrTableCell43";
             this.xrTableCell43.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell43.StylePriority.UseBorderColor = false;
             this.xrTableCell43.StylePriority.UseFont = false;
             this.xrTableCell43.StylePriority.UsePadding = false;
             this.xrTableCell43.StylePriority.UseTextAlignment = false;
             this.xrTableCell43.Text = "(%)";
             this.xrTableCell43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell43.Weight = 0.36199242140804794D;
             // 
             // xrTableCell39
             // 
             this.xrTableCell39.BorderColor = System.Drawing.Color.White;
             this.xrTableCell39.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell39.Name = "xrTableCell39";
             this.xrTableCell39.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell39.StylePriority.UseBorderColor = false;
             this.xrTableCell39.StylePriority.UseFont = false;
             this.xrTableCell39.StylePriority.UsePadding = false;
             this.xrTableCell39.StylePriority.UseTextAlignment = false;
             this.xrTableCell39.Text = "Amt.";
             this.xrTableCell39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell39.Weight = 0.48656511979462724D;
             // 
             // xrTableCell55
             // 
             this.xrTableCell55.BorderColor = System.Drawing.Color.White;
             this.xrTableCell55.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell55.Name = "xrTableCell55";
             this.xrTableCell55.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell55.StylePriority.UseBorderColor = false;
             this.xrTableCell55.StylePriority.UseFont = false;
             this.xrTableCell55.StylePriority.UsePadding = false;
             this.xrTableCell55.StylePriority.UseTextAlignment = false;
             this.xrTableCell55.Text = "(%)";
             this.xrTableCell55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell55.Weight = 0.39372700384485604D;
             // 
             // xrTableCell40
             // 
             this.xrTableCell40.BorderColor = System.Drawing.Color.White;
             this.xrTableCell40.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell40.Name = "xrTableCell40";
             this.xrTableCell40.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell40.StylePriority.UseBorderColor = false;
             this.xrTableCell40.StylePriority.UseFont = false;
             this.xrTableCell40.StylePriority.UsePadding = false;
             this.xrTableCell40.StylePriority.UseTextAlignment = false;
             this.xrTableCell40.Text = "Amt.";
             this.xrTableCell40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell40.Weight = 0.47987760843513905D;
             // 
             // xrTableCell56
             // 
             this.xrTableCell56.BorderColor = System.Drawing.Color.White;
             this.xrTableCell56.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell56.Name = "xrTableCell56";
             this.xrTableCell56.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell56.StylePriority.UseBorderColor = false;
             this.xrTableCell56.StylePriority.UseFont = false;
             this.xrTableCell56.StylePriority.UsePadding = false;
             this.xrTableCell56.StylePriority.UseTextAlignment = false;
             this.xrTableCell56.Text = "(%)";
             this.xrTableCell56.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell56.Weight = 0.3293340334471214D;
             // 
             // xrTableCell41
             // 
             this.xrTableCell41.BorderColor = System.Drawing.Color.White;
             this.xrTableCell41.Font = new System.Drawing.Font("Times New Roman", 8F);
             this.xrTableCell41.Name = "xrTableCell41";
             this.xrTableCell41.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell41.StylePriority.UseBorderColor = false;
             this.xrTableCell41.StylePriority.UseFont = false;
             this.xrTableCell41.StylePriority.UsePadding = false;
             this.xrTableCell41.StylePriority.UseTextAlignment = false;
             this.xrTableCell41.Text = "Amt.";
             this.xrTableCell41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell41.Weight = 0.4739549282772944D;
             // 
             // xrTableCell63
             // 
             this.xrTableCell63.BorderColor = System.Drawing.Color.White;
             this.xrTableCell63.Name = "xrTableCell63";
             this.xrTableCell63.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
             this.xrTableCell63.StylePriority.UseBorderColor = false;
             this.xrTableCell63.StylePriority.UsePadding = false;
             this.xrTableCell63.StylePriority.UseTextAlignment = false;
             this.xrTableCell63.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrTableCell63.Weight = 0.7004210239300144D;


             // 
             // GroupFooterFirstBillCilentAckknowledge
             // 
             this.GroupFooterFirstBillCilentAckknowledge.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable57,
            this.xrLine1,
            this.xrTable44,
            this.xrlblFirstBillAckCompName,
            this.xrlblFirstBillAckTo});
             this.GroupFooterFirstBillCilentAckknowledge.Expanded = false;
             this.GroupFooterFirstBillCilentAckknowledge.HeightF = 156.4583F;
             this.GroupFooterFirstBillCilentAckknowledge.KeepTogether = true;
             this.GroupFooterFirstBillCilentAckknowledge.Level = 3;
             this.GroupFooterFirstBillCilentAckknowledge.Name = "GroupFooterFirstBillCilentAckknowledge";
             // 
             // xrTable57
             // 
             this.xrTable57.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 59.99997F);
             this.xrTable57.Name = "xrTable57";
             this.xrTable57.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow48,
            this.xrTableRow49});
             this.xrTable57.SizeF = new System.Drawing.SizeF(799.142F, 40F);
             this.xrTable57.StylePriority.UseTextAlignment = false;
             this.xrTable57.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
             // 
             // xrTableRow48
             // 
             this.xrTableRow48.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell44,
            this.xrTableCell45,
            this.xrTableCell79,
            this.xrTableCell126});
             this.xrTableRow48.Name = "xrTableRow48";
             this.xrTableRow48.Weight = 0.8D;
             // 
             // xrTableCell44
             // 
             this.xrTableCell44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
             this.xrTableCell44.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
             this.xrTableCell44.Name = "xrTableCell44";
             this.xrTableCell44.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
             this.xrTableCell44.StylePriority.UseBackColor = false;
             this.xrTableCell44.StylePriority.UseBorders = false;
             this.xrTableCell44.StylePriority.UsePadding = false;
             this.xrTableCell44.StylePriority.UseTextAlignment = false;
             this.xrTableCell44.Text = "Pan Number";
             this.xrTableCell44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
             this.xrTableCell44.Weight = 0.5021929536348593D;
             // 
             // xrTableCell45
             // 
             this.xrTableCell45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
             this.xrTableCell45.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
             this.xrTableCell45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pcItPan, "Text", "")});
             this.xrTableCell45.Name = "xrTableCell45";
             this.xrTableCell45.StylePriority.UseBackColor = false;
             this.xrTableCell45.StylePriority.UseBorders = false;
             this.xrTableCell45.StylePriority.UseTextAlignment = false;
             this.xrTableCell45.Text = "xrTableCell45";
             this.xrTableCell45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
             this.xrTableCell45.Weight = 1.245562387352023D;
             // 
             // pcItPan
             // 
             this.pcItPan.Name = "pcItPan";
             this.pcItPan.ValueInfo = "1234";
             this.pcItPan.Visible = false;
             // 
             // xrTableCell79
             // 
             this.xrTableCell79.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
             this.xrTableCell79.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
             this.xrTableCell79.Name = "xrTableCell79";
             this.xrTableCell79.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
             this.xrTableCell79.StylePriority.UseBackColor = false;
             this.xrTableCell79.StylePriority.UseBorders = false;
             this.xrTableCell79.StylePriority.UsePadding = false;
             this.xrTableCell79.StylePriority.UseTextAlignment = false;
             this.xrTableCell79.Text = "Category of Service";
             this.xrTableCell79.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
             this.xrTableCell79.Weight = 0.45980180642567D;
             // 
             // xrTableCell126
             // 
             this.xrTableCell126.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
             this.xrTableCell126.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
             this.xrTableCell126.Name = "xrTableCell126";
             this.xrTableCell126.StylePriority.UseBackColor = false;
             this.xrTableCell126.StylePriority.UseBorders = false;
             this.xrTableCell126.StylePriority.UseTextAlignment = false;
             this.xrTableCell126.Text = "Depository Services ";
             this.xrTableCell126.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
             this.xrTableCell126.Weight = 0.7924428525874478D;
             // 
             // xrTableRow49
             // 
             this.xrTableRow49.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell123,
            this.xrTableCell124,
            this.xrTableCell162});
             this.xrTableRow49.Name = "xrTableRow49";
             this.xrTableRow49.Weight = 0.7999999999999999D;
             // 
             // xrTableCell123
             // 
             this.xrTableCell123.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
             this.xrTableCell123.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
             this.xrTableCell123.Name = "xrTableCell123";
             this.xrTableCell123.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
             this.xrTableCell123.StylePriority.UseBackColor = false;
             this.xrTableCell123.StylePriority.UseBorders = false;
             this.xrTableCell123.StylePriority.UsePadding = false;
             this.xrTableCell123.StylePriority.UseTextAlignment = false;
             this.xrTableCell123.Text = "Service Tax Reg. No.";
             this.xrTableCell123.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
             this.xrTableCell123.Weight = 0.5021929536348593D;
             // 
             // xrTableCell124
             // 
             this.xrTableCell124.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
             this.xrTableCell124.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
             this.xrTableCell124.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pcStRegDate, "Text", "")});
             this.xrTableCell124.Name = "xrTableCell124";
             this.xrTableCell124.StylePriority.UseBackColor = false;
             this.xrTableCell124.StylePriority.UseBorders = false;
             this.xrTableCell124.StylePriority.UseTextAlignment = false;
             this.xrTableCell124.Text = "xrTableCell124";
             this.xrTableCell124.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
             this.xrTableCell124.Weight = 1.245562387352023D;
             // 
             // pcStRegDate
             // 
             this.pcStRegDate.Name = "pcStRegDate";
             this.pcStRegDate.ValueInfo = "01/04/2012";
             this.pcStRegDate.Visible = false;
             // 
             // xrTableCell162
             // 
             this.xrTableCell162.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
             this.xrTableCell162.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
             this.xrTableCell162.Name = "xrTableCell162";
             this.xrTableCell162.StylePriority.UseBackColor = false;
             this.xrTableCell162.StylePriority.UseBorders = false;
             this.xrTableCell162.Weight = 1.2522446590131178D;
             // 
             // xrLine1
             // 
             this.xrLine1.LineStyle = System.Drawing.Drawing2D.DashStyle.Dash;
             this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
             this.xrLine1.Name = "xrLine1";
             this.xrLine1.SizeF = new System.Drawing.SizeF(797.2637F, 12.58333F);
             // 
             // xrTable44
             // 
             this.xrTable44.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 106.4584F);
             this.xrTable44.Name = "xrTable44";
             this.xrTable44.OddStyleName = "AlternetRow";
             this.xrTable44.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow128,
            this.xrTableRow130});
             this.xrTable44.SizeF = new System.Drawing.SizeF(799.142F, 40.00001F);
             this.xrTable44.StylePriority.UseTextAlignment = false;
             this.xrTable44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
             // 
             // xrTableRow128
             // 
             this.xrTableRow128.Borders = DevExpress.XtraPrinting.BorderSide.None;
             this.xrTableRow128.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell240,
            this.xrTableCell242,
            this.xrTableCell244,
            this.xrTableCell245,
            this.xrTableCell246,
            this.lblFirstBillAckBillAmt1,
            this.xrTableCell248});
             this.xrTableRow128.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
             this.xrTableRow128.Name = "xrTableRow128";
             this.xrTableRow128.StyleName = "HeaderStyle";
             this.xrTableRow128.StylePriority.UseBorders = false;
             this.xrTableRow128.StylePriority.UseFont = false;
             this.xrTableRow128.Weight = 1.2000009300140555D;
             // 
             // xrTableCell240
             // 
             this.xrTableCell240.Name = "xrTableCell240";
             this.xrTableCell240.Text = "Bill From";
             this.xrTableCell240.Weight = 1.5751976962530003D;
             // 
             // xrTableCell242
             // 
             this.xrTableCell242.Name = "xrTableCell242";
             this.xrTableCell242.Text = "Bill To";
             this.xrTableCell242.Weight = 1.4975024705240747D;
             // 
             // xrTableCell244
             // 
             this.xrTableCell244.Name = "xrTableCell244";
             this.xrTableCell244.Text = "Client ID";
             this.xrTableCell244.Weight = 2.5087510206946435D;
             // 
             // xrTableCell245
             // 
             this.xrTableCell245.Name = "xrTableCell245";
             this.xrTableCell245.Text = "Cheque";
             this.xrTableCell245.Weight = 1.623612951274985D;
             // 
             // xrTableCell246
             // 
             this.xrTableCell246.Name = "xrTableCell246";
             this.xrTableCell246.Text = "Dated";
             this.xrTableCell246.Weight = 1.6537420430159617D;
             // 
             // lblFirstBillAckBillAmt1
             // 
             this.lblFirstBillAckBillAmt1.Name = "lblFirstBillAckBillAmt1";
             this.lblFirstBillAckBillAmt1.Text = "Total Bill Amount ";
             this.lblFirstBillAckBillAmt1.Weight = 2.21811267023001D;
             // 
             // xrTableCell248
             // 
             this.xrTableCell248.Name = "xrTableCell248";
             this.xrTableCell248.Text = "Total  ( Rs. )";
             this.xrTableCell248.Weight = 1.7577385147609572D;
             // 
             // xrTableRow130
             // 
             this.xrTableRow130.BackColor = System.Drawing.Color.Transparent;
             this.xrTableRow130.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))));
             this.xrTableRow130.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
             this.xrTableRow130.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrFirstBillAckBillFrom1,
            this.xrFirstBillAckBillTo1,
            this.xrFirstBillAckClientId1,
            this.xrTableCell252,
            this.xrTableCell253,
            this.xrFirstBillAckBillAmt1,
            this.xrFirstBillAckBillRs1});
             this.xrTableRow130.EvenStyleName = "AlternetRow";
             this.xrTableRow130.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
             this.xrTableRow130.Name = "xrTableRow130";
             this.xrTableRow130.StyleName = "GroupHeader2";
             this.xrTableRow130.StylePriority.UseBackColor = false;
             this.xrTableRow130.StylePriority.UseBorderColor = false;
             this.xrTableRow130.StylePriority.UseBorders = false;
             this.xrTableRow130.StylePriority.UseFont = false;
             this.xrTableRow130.Weight = 1.2000008669990625D;
             // 
             // xrFirstBillAckBillFrom1
             // 
             this.xrFirstBillAckBillFrom1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cStartTransactiondate, "Text", "")});
             this.xrFirstBillAckBillFrom1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
             this.xrFirstBillAckBillFrom1.Name = "xrFirstBillAckBillFrom1";
             this.xrFirstBillAckBillFrom1.StylePriority.UseFont = false;
             this.xrFirstBillAckBillFrom1.Text = "xrFirstBillAckBillFrom1";
             this.xrFirstBillAckBillFrom1.Weight = 1.5767201237392383D;
             // 
             // p_cStartTransactiondate
             // 
             this.p_cStartTransactiondate.Name = "p_cStartTransactiondate";
             this.p_cStartTransactiondate.ValueInfo = "01/04/2012";
             this.p_cStartTransactiondate.Visible = false;
             // 
             // xrFirstBillAckBillTo1
             // 
             this.xrFirstBillAckBillTo1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cEndTransactiondate, "Text", "")});
             this.xrFirstBillAckBillTo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
             this.xrFirstBillAckBillTo1.Name = "xrFirstBillAckBillTo1";
             this.xrFirstBillAckBillTo1.StylePriority.UseFont = false;
             this.xrFirstBillAckBillTo1.Text = "xrFirstBillAckBillTo1";
             this.xrFirstBillAckBillTo1.Weight = 1.4959800430378367D;
             // 
             // p_cEndTransactiondate
             // 
             this.p_cEndTransactiondate.Name = "p_cEndTransactiondate";
             this.p_cEndTransactiondate.ValueInfo = "30/04/2012";
             this.p_cEndTransactiondate.Visible = false;
             // 
             // xrFirstBillAckClientId1
             // 
             this.xrFirstBillAckClientId1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientboid")});
             this.xrFirstBillAckClientId1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
             this.xrFirstBillAckClientId1.Name = "xrFirstBillAckClientId1";
             this.xrFirstBillAckClientId1.StylePriority.UseFont = false;
             this.xrFirstBillAckClientId1.Text = "xrFirstBillAckClientId1";
             this.xrFirstBillAckClientId1.Weight = 2.5087510206946435D;
             // 
             // xrTableCell252
             // 
             this.xrTableCell252.Name = "xrTableCell252";
             this.xrTableCell252.Weight = 1.623612951274985D;
             // 
             // xrTableCell253
             // 
             this.xrTableCell253.Name = "xrTableCell253";
             this.xrTableCell253.Weight = 1.6537420430159617D;
             // 
             // xrFirstBillAckBillAmt1
             // 
             this.xrFirstBillAckBillAmt1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CBILLTOTAMT")});
             this.xrFirstBillAckBillAmt1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
             this.xrFirstBillAckBillAmt1.Name = "xrFirstBillAckBillAmt1";
             this.xrFirstBillAckBillAmt1.StylePriority.UseFont = false;
             this.xrFirstBillAckBillAmt1.StylePriority.UseTextAlignment = false;
             this.xrFirstBillAckBillAmt1.Text = "xrFirstBillAckBillAmt1";
             this.xrFirstBillAckBillAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrFirstBillAckBillAmt1.Weight = 2.21811267023001D;
             // 
             // xrFirstBillAckBillRs1
             // 
             this.xrFirstBillAckBillRs1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CTOTAL")});
             this.xrFirstBillAckBillRs1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
             this.xrFirstBillAckBillRs1.Name = "xrFirstBillAckBillRs1";
             this.xrFirstBillAckBillRs1.StylePriority.UseFont = false;
             this.xrFirstBillAckBillRs1.StylePriority.UseTextAlignment = false;
             this.xrFirstBillAckBillRs1.Text = "xrFirstBillAckBillRs1";
             this.xrFirstBillAckBillRs1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
             this.xrFirstBillAckBillRs1.Weight = 1.7577385147609572D;
             // 
             // xrlblFirstBillAckCompName
             // 
             this.xrlblFirstBillAckCompName.Borders = DevExpress.XtraPrinting.BorderSide.None;
             this.xrlblFirstBillAckCompName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pcCompanyName, "Text", "")});
             this.xrlblFirstBillAckCompName.Font = new System.Drawing.Font("Times New Roman", 11F);
             this.xrlblFirstBillAckCompName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
             this.xrlblFirstBillAckCompName.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 25.91666F);
             this.xrlblFirstBillAckCompName.Name = "xrlblFirstBillAckCompName";
             this.xrlblFirstBillAckCompName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
             this.xrlblFirstBillAckCompName.SizeF = new System.Drawing.SizeF(797.2637F, 20F);
             this.xrlblFirstBillAckCompName.StylePriority.UseBorders = false;
             this.xrlblFirstBillAckCompName.StylePriority.UseFont = false;
             this.xrlblFirstBillAckCompName.StylePriority.UseForeColor = false;
             this.xrlblFirstBillAckCompName.StylePriority.UseTextAlignment = false;
             this.xrlblFirstBillAckCompName.Text = "0";
             this.xrlblFirstBillAckCompName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
             // 
             // xrlblFirstBillAckTo
             // 
             this.xrlblFirstBillAckTo.Borders = DevExpress.XtraPrinting.BorderSide.None;
             this.xrlblFirstBillAckTo.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 12.58333F);
             this.xrlblFirstBillAckTo.Name = "xrlblFirstBillAckTo";
             this.xrlblFirstBillAckTo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
             this.xrlblFirstBillAckTo.SizeF = new System.Drawing.SizeF(79.16666F, 13.33333F);
             this.xrlblFirstBillAckTo.StylePriority.UseBorders = false;
             this.xrlblFirstBillAckTo.StylePriority.UseTextAlignment = false;
             this.xrlblFirstBillAckTo.Text = "To";
             this.xrlblFirstBillAckTo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
             // 
             // GroupFooterFirstBillClientId
             // 
             this.GroupFooterFirstBillClientId.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable22,
            this.xrTable35,
            this.xrTable36});
             this.GroupFooterFirstBillClientId.HeightF = 66.5417F;
             this.GroupFooterFirstBillClientId.KeepTogether = true;
             this.GroupFooterFirstBillClientId.Level = 1;
             this.GroupFooterFirstBillClientId.Name = "GroupFooterFirstBillClientId";
             this.GroupFooterFirstBillClientId.Tag = "BillLedger";
             // 
             // xrTable22
             // 
             this.xrTable22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
             this.xrTable22.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 22F);
             this.xrTable22.Name = "xrTable22";
             this.xrTable22.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow15});
             this.xrTable22.SizeF = new System.Drawing.SizeF(795.9755F, 20F);
             this.xrTable22.StyleName = "HeaderStyle";
             this.xrTable22.StylePriority.UseBackColor = false;
             // 
             // xrTableRow15
             // 
             this.xrTableRow15.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell108,
            this.xrTableCell109,
            this.xrTableCell60});
             this.xrTableRow15.Name = "xrTableRow15";
             this.xrTableRow15.StylePriority.UseTextAlignment = false;
             this.xrTableRow15.Weight = 0.576D;
             // 
             // xrTableCell108
             // 
             this.xrTableCell108.BorderColor = System.Drawing.Color.Black;
             this.xrTableCell108.Borders = DevExpress.XtraPrinting.BorderSide.None;
             this.xrTableCell108.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
             this.xrTableCell108.ForeColor = System.Drawing.Color.Black;
             this.xrTableCell108.Name = "xrTableCell108";
             this.xrTableCell108.StyleName = "DescriptionHeader";
             this.xrTableCell108.StylePriority.UseBorderColor = false;
             this.xrTableCell108.StylePriority.UseBorders = false;
             this.xrTableCell108.StylePriority.UseFont = false;
             this.xrTableCell108.StylePriority.UseForeColor = false;
             this.xrTableCell108.Text = "Service account Code (SAC) : ";
             this.xrTableCell108.Weight = 0.9374314745507265D;

             // 
             // xrTableCell109
             // 
             this.xrTableCell109.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "nserviceaccode")});
             this.xrTableCell109.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
             this.xrTableCell109.ForeColor = System.Drawing.Color.Black;
             this.xrTableCell109.Name = "xrTableCell109";
             this.xrTableCell109.StyleName = "DescriptionDetails";
             this.xrTableCell109.StylePriority.UseFont = false;
             this.xrTableCell109.StylePriority.UseForeColor = false;
             this.xrTableCell109.Weight = 0.4992553932483977D;

             // 
             // xrTableCell60
             // 
             this.xrTableCell60.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
             this.xrTableCell60.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSACDESC")});
             this.xrTableCell60.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.xrTableCell60.ForeColor = System.Drawing.Color.Black;
             this.xrTableCell60.Name = "xrTableCell60";
             this.xrTableCell60.StylePriority.UseBackColor = false;
             this.xrTableCell60.StylePriority.UseFont = false;
             this.xrTableCell60.StylePriority.UseForeColor = false;
             this.xrTableCell60.Text = "xrTableCell60";
             this.xrTableCell60.Weight = 2.473664711056557D;
             // 
             // xrTable35
             // 
             this.xrTable35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
             this.xrTable35.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 0F);
             this.xrTable35.Name = "xrTable35";
             this.xrTable35.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow102});
             this.xrTable35.SizeF = new System.Drawing.SizeF(798.4318F, 20F);
             this.xrTable35.StylePriority.UseBackColor = false;
             // 
             // xrTableRow102
             // 
             this.xrTableRow102.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrlblBillgrtot1,
            this.xrBillsumClientId1});
             this.xrTableRow102.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
             this.xrTableRow102.Name = "xrTableRow102";
             this.xrTableRow102.StylePriority.UseFont = false;
             this.xrTableRow102.Weight = 1.1111111111111112D;
             // 
             // xrlblBillgrtot1
             // 
             this.xrlblBillgrtot1.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.xrlblBillgrtot1.ForeColor = System.Drawing.Color.Black;
             this.xrlblBillgrtot1.Name = "xrlblBillgrtot1";
             this.xrlblBillgrtot1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
             this.xrlblBillgrtot1.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
             this.xrlblBillgrtot1.StylePriority.UseFont = false;
             this.xrlblBillgrtot1.StylePriority.UseForeColor = false;
             this.xrlblBillgrtot1.StylePriority.UsePadding = false;
             this.xrlblBillgrtot1.StylePriority.UseTextAlignment = false;
             this.xrlblBillgrtot1.Text = "Gross Total";
             this.xrlblBillgrtot1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
             this.xrlblBillgrtot1.Weight = 18.10636936828708D;
             // 
             // xrBillsumClientId1
             // 
             this.xrBillsumClientId1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBILLTOTAMT", "{0:0.00;-0.00; }")});
             this.xrBillsumClientId1.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.xrBillsumClientId1.ForeColor = System.Drawing.Color.Black;
             this.xrBillsumClientId1.Name = "xrBillsumClientId1";
             this.xrBillsumClientId1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
         }
     }
 }
