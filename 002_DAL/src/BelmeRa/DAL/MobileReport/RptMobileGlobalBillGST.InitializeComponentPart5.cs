/*
 * Lays out the holding and ledger sections of the combined statement. Client headings group on
 * cclientboid, holding-type groups print quantity and value totals that reset per group, and the
 * notes row shows a hidden parameter. The ledger band lists entries, debit and credit totals, and
 * disclaimers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using BelmeRa.DAL.Reports;
using System.Data.SqlClient;
using System.Data;
using System.ComponentModel.Design;
using DevExpress.Utils;
using DevExpress.Drawing;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model;
using DevExpress.XtraReports.Parameters;


namespace BelmeRa.DAL.MobileReport
{
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Each summary format has three parts, so a zero total prints as a blank. The ledger band
        /// has PrintOnEmptyDataSource turned off, so a client with no ledger rows gets no financial
        /// section.
        /// </summary>
        private void InitializeComponentPart5()
        {
            DevExpress.XtraReports.UI.XRSummary xrSummary7 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary8 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary9 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary12 = new DevExpress.XtraReports.UI.XRSummary();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptMobileGlobalBillGST));
            DevExpress.XtraReports.UI.XRSummary xrSummary13 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary15 = new DevExpress.XtraReports.UI.XRSummary();
            // 
            // xrTable27
            // 

            this.xrTable27.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable27.Name = "xrTable27";
            this.xrTable27.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow65,
            this.xrTableRow66,
            this.xrTableRow71,
            this.xrTableRow72});
            this.xrTable27.SizeF = new System.Drawing.SizeF(795.7381F, 72F);
            this.xrTable27.StylePriority.UseBorderColor = false;
            // 
            // xrTableRow65
            // 
            this.xrTableRow65.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell99,
            this.lblMrkdate,
            this.xrTableCell322});
            this.xrTableRow65.Name = "xrTableRow65";
            this.xrTableRow65.Weight = 1D;
            // 
            // xrTableCell99
            // 
            this.xrTableCell99.BorderColor = System.Drawing.Color.Transparent;
            this.xrTableCell99.Name = "xrTableCell99";
            this.xrTableCell99.StylePriority.UseBorderColor = false;
            this.xrTableCell99.Text = "* Value Calculated on the basis of CDSL rates as ";
            this.xrTableCell99.Weight = 2.716666259765625D;

            // 
            // lblMrkdate
            // 
            this.lblMrkdate.BorderColor = System.Drawing.Color.Transparent;
            this.lblMrkdate.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.DMRKDATE", "{0:dd/MM/yyyy}")});
            this.lblMrkdate.Name = "lblMrkdate";
            this.lblMrkdate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblMrkdate.StylePriority.UseBorderColor = false;
            this.lblMrkdate.Text = "lblMrkdate";
            this.lblMrkdate.Weight = 0.7616637760542487D;
            // 
            // xrTableCell322
            // 
            this.xrTableCell322.BorderColor = System.Drawing.Color.Transparent;
            this.xrTableCell322.Name = "xrTableCell322";
            this.xrTableCell322.Text = " for information purpose only.";
            this.xrTableCell322.Weight = 4.527600727523166D;
            // 
            // xrTableRow66
            // 
            this.xrTableRow66.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell324});
            this.xrTableRow66.Name = "xrTableRow66";
            this.xrTableRow66.Weight = 1D;
            // 
            // xrTableCell324
            // 
            this.xrTableCell324.Name = "xrTableCell324";
            this.xrTableCell324.Text = "This is computer generated statement and hence it does not require any signature." +
    "";
            this.xrTableCell324.Weight = 8.015D;
            // 
            // xrTableRow71
            // 
            this.xrTableRow71.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell325});
            this.xrTableRow71.Name = "xrTableRow71";
            this.xrTableRow71.Weight = 1D;
            // 
            // xrTableCell325
            // 
            this.xrTableCell325.Name = "xrTableCell325";
            this.xrTableCell325.Text = "Notes :-";
            this.xrTableCell325.Weight = 8.015D;
            // 
            // xrTableRow72
            // 
            this.xrTableRow72.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrHoldReportnote1});
            this.xrTableRow72.Name = "xrTableRow72";
            this.xrTableRow72.Weight = 1D;
            // 
            // xrHoldReportnote1
            // 
            this.xrHoldReportnote1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.HoldingNotes, "Text", "")});
            this.xrHoldReportnote1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.3F);
            this.xrHoldReportnote1.Multiline = true;
            this.xrHoldReportnote1.Name = "xrHoldReportnote1";
            this.xrHoldReportnote1.StylePriority.UseFont = false;
            this.xrHoldReportnote1.Text = "xrHoldReportnote1";
            this.xrHoldReportnote1.Weight = 8.015D;
            // 
            // HoldingNotes
            // 
            this.HoldingNotes.Description = "Parameter1";
            this.HoldingNotes.Name = "HoldingNotes";
            this.HoldingNotes.Visible = false;
            // 
            // GroupHoldingTotal
            // 
            this.GroupHoldingTotal.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable23});
            this.GroupHoldingTotal.HeightF = 20F;
            this.GroupHoldingTotal.Name = "GroupHoldingTotal";
            // 
            // xrTable23
            // 
            this.xrTable23.BackColor = System.Drawing.Color.FromArgb(85,101,138);
            this.xrTable23.ForeColor = Color.White;
            this.xrTable23.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable23.Name = "xrTable23";
            this.xrTable23.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTable23.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow67});
            this.xrTable23.SizeF = new System.Drawing.SizeF(798.0781F, 20F);
            this.xrTable23.StylePriority.UseBackColor = false;
            this.xrTable23.StylePriority.UseForeColor = false;
            this.xrTable23.StylePriority.UsePadding = false;
            this.xrTable23.StylePriority.UseTextAlignment = false;
            this.xrTable23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow67
            // 
            this.xrTableRow67.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell136,
            this.xrTableCell166,
            this.xrTableCell168,
            this.xrTableCell167});
            this.xrTableRow67.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTableRow67.Name = "xrTableRow67";
            this.xrTableRow67.StylePriority.UseFont = false;
            this.xrTableRow67.Weight = 0.8D;
            // 
            // xrTableCell136
            // 
            this.xrTableCell136.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F);
            this.xrTableCell136.Name = "xrTableCell136";
            this.xrTableCell136.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell136.StylePriority.UseFont = false;
            this.xrTableCell136.StylePriority.UsePadding = false;
            this.xrTableCell136.StylePriority.UseTextAlignment = false;
            this.xrTableCell136.Text = "Total";
            this.xrTableCell136.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell136.Weight = 1.9947918128095918D;
            // 
            // xrTableCell166
            // 
            this.xrTableCell166.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.NHOLDINGQTY")});
            this.xrTableCell166.Name = "xrTableCell166";
            this.xrTableCell166.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell166.StylePriority.UsePadding = false;
            this.xrTableCell166.StylePriority.UseTextAlignment = false;
            xrSummary7.FormatString = "{0:0.000;-0.000; }";
            xrSummary7.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTableCell166.Summary = xrSummary7;
            this.xrTableCell166.Text = "xrTableCell166";
            this.xrTableCell166.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell166.Weight = 0.3202861359482647D;
            // 
            // xrTableCell168
            // 
            this.xrTableCell168.Name = "xrTableCell168";
            this.xrTableCell168.Weight = 0.28453760059341937D;
            // 
            // xrTableCell167
            // 
            this.xrTableCell167.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.NAMT", "{0:0.000;-0.000; }\"")});
            this.xrTableCell167.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTableCell167.Name = "xrTableCell167";
            this.xrTableCell167.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell167.StylePriority.UseFont = false;
            this.xrTableCell167.StylePriority.UsePadding = false;
            this.xrTableCell167.StylePriority.UseTextAlignment = false;
            xrSummary8.FormatString = "{0:0.000;-0.000; }";
            xrSummary8.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTableCell167.Summary = xrSummary8;
            this.xrTableCell167.Text = "xrTableCell167";
            this.xrTableCell167.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell167.Weight = 0.4003844506487241D;
            // 
            // GroupHoldingClientId1
            // 
            this.GroupHoldingClientId1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable21});
            this.GroupHoldingClientId1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHoldingClientId1.HeightF = 34.91669F;
            this.GroupHoldingClientId1.KeepTogether = true;
            this.GroupHoldingClientId1.Level = 2;
            this.GroupHoldingClientId1.Name = "GroupHoldingClientId1";
            this.GroupHoldingClientId1.RepeatEveryPage = true;
            // 
            // xrTable21
            // 
            this.xrTable21.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 8.124987F);
            this.xrTable21.Name = "xrTable21";
            this.xrTable21.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow57});
            this.xrTable21.SizeF = new System.Drawing.SizeF(798.0781F, 20F);
            // 
            // xrTableRow57
            // 
            this.xrTableRow57.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell24,
            this.xrTableCell25,
            this.xrHoldHd2});
            this.xrTableRow57.Name = "xrTableRow57";
            this.xrTableRow57.Weight = 0.85714276372170978D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.BackColor = System.Drawing.Color.FromArgb(255,224,192);
            this.xrTableCell24.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.StylePriority.UseBackColor = false;
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            this.xrTableCell24.Text = "Holding Statement - ";
            this.xrTableCell24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell24.Weight = 0.7132972044538033D;
            // 
            // xrTableCell25
            // 
            this.xrTableCell25.BackColor = System.Drawing.Color.FromArgb(255,224,192);
            this.xrTableCell25.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell25.Name = "xrTableCell25";
            this.xrTableCell25.StylePriority.UseBackColor = false;
            this.xrTableCell25.StylePriority.UseFont = false;
            this.xrTableCell25.StylePriority.UseTextAlignment = false;
            this.xrTableCell25.Text = "Holding As On";
            this.xrTableCell25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell25.Weight = 0.5787526027330284D;
            // 
            // xrHoldHd2
            // 
            this.xrHoldHd2.BackColor = System.Drawing.Color.FromArgb(255,224,192);
            this.xrHoldHd2.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.xrHoldHd2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.dholdingdate", "{0:dd/MM/yyyy}")});
            this.xrHoldHd2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrHoldHd2.Name = "xrHoldHd2";
            this.xrHoldHd2.StyleName = "GroupHeader";
            this.xrHoldHd2.StylePriority.UseBackColor = false;
            this.xrHoldHd2.StylePriority.UseFont = false;
            this.xrHoldHd2.Text = "xrHoldHd2";
            this.xrHoldHd2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrHoldHd2.Weight = 3.2216278111108774D;
            // 
            // GroupHoldingClientId3
            // 
            this.GroupHoldingClientId3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable48});
            this.GroupHoldingClientId3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHoldingClientId3.HeightF = 29.16667F;
            this.GroupHoldingClientId3.Level = 1;
            this.GroupHoldingClientId3.Name = "GroupHoldingClientId3";
            this.GroupHoldingClientId3.RepeatEveryPage = true;
            // 
            // xrTable48
            // 
            this.xrTable48.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 6.25F);
            this.xrTable48.Name = "xrTable48";
            this.xrTable48.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow137});
            this.xrTable48.SizeF = new System.Drawing.SizeF(795.7382F, 20F);
            // 
            // xrTableRow137
            // 
            this.xrTableRow137.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell327,
            this.xrTableCell328,
            this.xrTableCell329,
            this.xrTableCell330,
            this.xrTableCell331,
            this.xrTableCell332});
            this.xrTableRow137.Name = "xrTableRow137";
            this.xrTableRow137.StyleName = "HeaderStyle";
            this.xrTableRow137.Weight = 0.78559738461191082D;
            // 
            // xrTableCell327
            // 
            this.xrTableCell327.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell327.Name = "xrTableCell327";
            this.xrTableCell327.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell327.StylePriority.UseFont = false;
            this.xrTableCell327.Text = " ISIN Code";
            this.xrTableCell327.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell327.Weight = 0.62806110546642051D;
            // 
            // xrTableCell328
            // 
            this.xrTableCell328.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell328.Name = "xrTableCell328";
            this.xrTableCell328.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell328.StylePriority.UseFont = false;
            this.xrTableCell328.Text = "Scrip Name";
            this.xrTableCell328.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell328.Weight = 2.1532808493461086D;
            // 
            // xrTableCell329
            // 
            this.xrTableCell329.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell329.Name = "xrTableCell329";
            this.xrTableCell329.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell329.StylePriority.UseFont = false;
            this.xrTableCell329.Text = "Settlement Id";
            this.xrTableCell329.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell329.Weight = 0.5980034653864783D;
            // 
            // xrTableCell330
            // 
            this.xrTableCell330.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell330.Name = "xrTableCell330";
            this.xrTableCell330.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell330.StylePriority.UseFont = false;
            this.xrTableCell330.Text = "Quantity    ";
            this.xrTableCell330.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell330.Weight = 0.5425916933519682D;
            // 
            // xrTableCell331
            // 
            this.xrTableCell331.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell331.Name = "xrTableCell331";
            this.xrTableCell331.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell331.StylePriority.UseFont = false;
            this.xrTableCell331.Text = "Rate";
            this.xrTableCell331.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell331.Weight = 0.4820314658843782D;
            // 
            // xrTableCell332
            // 
            this.xrTableCell332.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrTableCell332.Name = "xrTableCell332";
            this.xrTableCell332.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell332.SnapLineMargin = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 8, 0, 100F);
            this.xrTableCell332.StylePriority.UseFont = false;
            this.xrTableCell332.Text = "Value";
            this.xrTableCell332.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell332.Weight = 0.6628124048480941D;
            // 
            // GroupFooterHolding
            // 
            this.GroupFooterHolding.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable26});
            this.GroupFooterHolding.Expanded = false;
            this.GroupFooterHolding.HeightF = 25F;
            this.GroupFooterHolding.Level = 1;
            this.GroupFooterHolding.Name = "GroupFooterHolding";
            // 
            // xrTable26
            // 
            this.xrTable26.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable26.Name = "xrTable26";
            this.xrTable26.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow70});
            this.xrTable26.SizeF = new System.Drawing.SizeF(798.17F, 20F);
            // 
            // xrTableRow70
            // 
            this.xrTableRow70.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrHoldlblcHoldingGrHead1,
            this.xrHoldnHoldingGrQtyTotal1,
            this.xrTableCell137,
            this.xrHoldnHoldingGrValTotal1});
            this.xrTableRow70.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrTableRow70.Name = "xrTableRow70";
            this.xrTableRow70.StyleName = "FooterStyle";
            this.xrTableRow70.StylePriority.UseFont = false;
            this.xrTableRow70.Weight = 1.5999999999999999D;
            // 
            // xrHoldlblcHoldingGrHead1
            // 
            this.xrHoldlblcHoldingGrHead1.Font =  new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.xrHoldlblcHoldingGrHead1.ForeColor = System.Drawing.Color.White;
            this.xrHoldlblcHoldingGrHead1.Name = "xrHoldlblcHoldingGrHead1";
            this.xrHoldlblcHoldingGrHead1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrHoldlblcHoldingGrHead1.StylePriority.UseFont = false;
            this.xrHoldlblcHoldingGrHead1.StylePriority.UseForeColor = false;
            this.xrHoldlblcHoldingGrHead1.StylePriority.UsePadding = false;
            this.xrHoldlblcHoldingGrHead1.StylePriority.UseTextAlignment = false;
            this.xrHoldlblcHoldingGrHead1.Text = "Grand Total";
            this.xrHoldlblcHoldingGrHead1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrHoldlblcHoldingGrHead1.Weight = 2.2741896961184636D;
            // 
            // xrHoldnHoldingGrQtyTotal1
            // 
            this.xrHoldnHoldingGrQtyTotal1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.NHOLDINGQTY")});
            this.xrHoldnHoldingGrQtyTotal1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrHoldnHoldingGrQtyTotal1.ForeColor = System.Drawing.Color.White;
            this.xrHoldnHoldingGrQtyTotal1.Name = "xrHoldnHoldingGrQtyTotal1";
            this.xrHoldnHoldingGrQtyTotal1.StylePriority.UseFont = false;
            this.xrHoldnHoldingGrQtyTotal1.StylePriority.UseForeColor = false;
            this.xrHoldnHoldingGrQtyTotal1.StylePriority.UseTextAlignment = false;
            xrSummary9.FormatString = "{0:0.000;-0.000; }";
            xrSummary9.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrHoldnHoldingGrQtyTotal1.Summary = xrSummary9;
            this.xrHoldnHoldingGrQtyTotal1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrHoldnHoldingGrQtyTotal1.Weight = 0.36514688614986063D;
            // 
            // xrTableCell137
            // 
            this.xrTableCell137.Name = "xrTableCell137";
            this.xrTableCell137.Weight = 0.3243907736151316D;
            // 
            // xrHoldnHoldingGrValTotal1
            // 
            this.xrHoldnHoldingGrValTotal1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.NAMT")});
            this.xrHoldnHoldingGrValTotal1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrHoldnHoldingGrValTotal1.ForeColor = System.Drawing.Color.White;
            this.xrHoldnHoldingGrValTotal1.Name = "xrHoldnHoldingGrValTotal1";
            this.xrHoldnHoldingGrValTotal1.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrHoldnHoldingGrValTotal1.StylePriority.UseFont = false;
            this.xrHoldnHoldingGrValTotal1.StylePriority.UseForeColor = false;
            this.xrHoldnHoldingGrValTotal1.StylePriority.UseTextAlignment = false;
            xrSummary12.FormatString = "{0:0.000;-0.000; }";
            xrSummary12.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrHoldnHoldingGrValTotal1.Summary = xrSummary12;
            this.xrHoldnHoldingGrValTotal1.Text = "xrHoldnHoldingGrValTotal1";
            this.xrHoldnHoldingGrValTotal1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrHoldnHoldingGrValTotal1.Weight = 0.44921154254408385D;
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable24});
            this.GroupHeader3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("CHOLDINGTYPEDESCRIPTION", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader3.HeightF = 25F;
            this.GroupHeader3.Name = "GroupHeader3";
            // 
            // xrTable24
            // 
            this.xrTable24.BackColor = System.Drawing.Color.FromArgb(255, 140, 0);
            this.xrTable24.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 0F);
            this.xrTable24.Name = "xrTable24";
            this.xrTable24.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow68});
            this.xrTable24.SizeF = new System.Drawing.SizeF(796.6501F, 20F);
            this.xrTable24.StylePriority.UseBackColor = false;
            // 
            // xrTableRow68
            // 
            this.xrTableRow68.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell326,
            this.xrlblHoldOpbalHead1});
            this.xrTableRow68.Name = "xrTableRow68";
            this.xrTableRow68.StyleName = "GroupHeader";
            this.xrTableRow68.Weight = 1.5999999999999999D;
            // 
            // xrTableCell326
            // 
            this.xrTableCell326.BackColor = System.Drawing.Color.FromArgb(255, 140, 0);
            this.xrTableCell326.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F);
            this.xrTableCell326.ForeColor = System.Drawing.Color.BlanchedAlmond;
            this.xrTableCell326.Name = "xrTableCell326";
            this.xrTableCell326.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell326.StylePriority.UseBackColor = false;
            this.xrTableCell326.StylePriority.UseFont = false;
            this.xrTableCell326.StylePriority.UseForeColor = false;
            this.xrTableCell326.StylePriority.UsePadding = false;
            this.xrTableCell326.Text = "Holding Description";
            this.xrTableCell326.Weight = 1.076932446634258D;
            // 
            // xrlblHoldOpbalHead1
            // 
            this.xrlblHoldOpbalHead1.BackColor = System.Drawing.Color.FromArgb(255, 140, 0);
            this.xrlblHoldOpbalHead1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalHoldingSC.CHOLDINGTYPEDESCRIPTION")});
            this.xrlblHoldOpbalHead1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F);
            this.xrlblHoldOpbalHead1.ForeColor = System.Drawing.Color.White;
            this.xrlblHoldOpbalHead1.Name = "xrlblHoldOpbalHead1";
            this.xrlblHoldOpbalHead1.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrlblHoldOpbalHead1.StylePriority.UseBackColor = false;
            this.xrlblHoldOpbalHead1.StylePriority.UseFont = false;
            this.xrlblHoldOpbalHead1.StylePriority.UseForeColor = false;
            this.xrlblHoldOpbalHead1.Text = "xrlblHoldOpbalHead1";
            this.xrlblHoldOpbalHead1.Weight = 2.1255224645240967D;
            // 
            // FinanceStDetail
            // 
            this.FinanceStDetail.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.FinanceStDet,
            this.GroupFinanceStClientId,
            this.GroupFooter1,
            this.GroupFinanceStClientId1,
            this.GroupFinanceStClientId3});
            this.FinanceStDetail.Expanded = false;
            this.FinanceStDetail.Level = 4;
            this.FinanceStDetail.Name = "FinanceStDetail";
            this.FinanceStDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
            this.FinanceStDetail.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.FinanceStDetail.Tag = "Finance";
            // 
            // FinanceStDet
            // 
            this.FinanceStDet.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable12});
            this.FinanceStDet.EvenStyleName = "EvenRow";
            this.FinanceStDet.HeightF = 25F;
            this.FinanceStDet.Name = "FinanceStDet";
            this.FinanceStDet.OddStyleName = "AlternetRow";
            // 
            // xrTable12
            // 
            this.xrTable12.LocationFloat = new DevExpress.Utils.PointFloat(3.387999F, 0F);
            this.xrTable12.Name = "xrTable12";
            this.xrTable12.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow38});
            this.xrTable12.SizeF = new System.Drawing.SizeF(795.9443F, 20F);
            // 
            // xrTableRow38
            // 
            this.xrTableRow38.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrFinanceStDate1,
            this.xrFinanceStMode1,
            this.xrFinanceStVoucher1,
            this.xrFinanceStCheque1,
            this.xrFinanceStNarr1,
            this.xrFinanceStDrAmt1,
            this.xrFinanceStCrAmt1,
            this.xrFinalCrDr});
            this.xrTableRow38.EvenStyleName = "EvenRow";
            this.xrTableRow38.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTableRow38.Name = "xrTableRow38";
            this.xrTableRow38.OddStyleName = "AlternetRow";
            this.xrTableRow38.StylePriority.UseFont = false;
            this.xrTableRow38.Weight = 1.714285807706877D;
            // 
            // xrFinanceStDate1
            // 
            this.xrFinanceStDate1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.cdledgerdate")});
            this.xrFinanceStDate1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrFinanceStDate1.Name = "xrFinanceStDate1";
            this.xrFinanceStDate1.StylePriority.UseFont = false;
            this.xrFinanceStDate1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStDate1.Text = "xrFinanceStDate1";
            this.xrFinanceStDate1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrFinanceStDate1.Weight = 0.654611304978108D;
            // 
            // xrFinanceStMode1
            // 
            this.xrFinanceStMode1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.Mode")});
            this.xrFinanceStMode1.Name = "xrFinanceStMode1";
            this.xrFinanceStMode1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStMode1.Text = "xrFinanceStMode1";
            this.xrFinanceStMode1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrFinanceStMode1.Weight = 0.4459686905593231D;
            // 
            // xrFinanceStVoucher1
            // 
            this.xrFinanceStVoucher1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.cledgervouchernumber")});
            this.xrFinanceStVoucher1.Name = "xrFinanceStVoucher1";
            this.xrFinanceStVoucher1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStVoucher1.Text = "xrFinanceStVoucher1";
            this.xrFinanceStVoucher1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrFinanceStVoucher1.Weight = 0.8915849101156045D;
            // 
            // xrFinanceStCheque1
            // 
            this.xrFinanceStCheque1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.CBANKCHEQUENO")});
            this.xrFinanceStCheque1.Name = "xrFinanceStCheque1";
            this.xrFinanceStCheque1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStCheque1.Text = "xrFinanceStCheque1";
            this.xrFinanceStCheque1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrFinanceStCheque1.Weight = 0.8871608806814284D;
            // 
            // xrFinanceStNarr1
            // 
            this.xrFinanceStNarr1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.cledgernarration")});
            this.xrFinanceStNarr1.Name = "xrFinanceStNarr1";
            this.xrFinanceStNarr1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStNarr1.Text = "xrFinanceStNarr1";
            this.xrFinanceStNarr1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrFinanceStNarr1.Weight = 1.600185831950444D;
            // 
            // xrFinanceStDrAmt1
            // 
            this.xrFinanceStDrAmt1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.nledgerdebitamt", "{0:0.00;-0.00; }")});
            this.xrFinanceStDrAmt1.Name = "xrFinanceStDrAmt1";
            this.xrFinanceStDrAmt1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStDrAmt1.Text = "xrFinanceStDrAmt1";
            this.xrFinanceStDrAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinanceStDrAmt1.Weight = 0.7058400362749564D;
            // 
            // xrFinanceStCrAmt1
            // 
            this.xrFinanceStCrAmt1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.nledgercreditamt", "{0:0.00;-0.00; }")});
            this.xrFinanceStCrAmt1.Name = "xrFinanceStCrAmt1";
            this.xrFinanceStCrAmt1.StylePriority.UseTextAlignment = false;
            this.xrFinanceStCrAmt1.Text = "xrFinanceStCrAmt1";
            this.xrFinanceStCrAmt1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinanceStCrAmt1.Weight = 0.8282430745851465D;
            // 
            // xrFinalCrDr
            // 
            this.xrFinalCrDr.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalLedgerSC.Balance")});
            this.xrFinalCrDr.Name = "xrFinalCrDr";
            this.xrFinalCrDr.StylePriority.UseTextAlignment = false;
            this.xrFinalCrDr.Text = "xrFinalCrDr";
            this.xrFinalCrDr.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrFinalCrDr.Weight = 1.0094424959461634D;
            // 
            // GroupFinanceStClientId
            // 
            this.GroupFinanceStClientId.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrlblFinance2});
            this.GroupFinanceStClientId.Expanded = false;
            this.GroupFinanceStClientId.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupFinanceStClientId.HeightF = 49.04175F;
            this.GroupFinanceStClientId.Level = 1;
            this.GroupFinanceStClientId.Name = "GroupFinanceStClientId";
            // 
            // xrlblFinance2
            // 
            this.xrlblFinance2.LocationFloat = new DevExpress.Utils.PointFloat(0.1982689F, 2.666728F);
            this.xrlblFinance2.Multiline = true;
            this.xrlblFinance2.Name = "xrlblFinance2";
            this.xrlblFinance2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblFinance2.SizeF = new System.Drawing.SizeF(801.2679F, 41.24997F);
            this.xrlblFinance2.StylePriority.UseTextAlignment = false;
            this.xrlblFinance2.Text = resources.GetString("xrlblFinance2.Text");
            this.xrlblFinance2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel6,
            this.xrTable54,
            this.xrTable13,
            this.xrlblFinanceStfoot});
            this.GroupFooter1.HeightF = 142.5834F;
            this.GroupFooter1.Level = 1;
            this.GroupFooter1.Name = "GroupFooter1";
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
            this.xrTableRow34.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
            this.xrTableRow34.Name = "xrTableRow34";
            this.xrTableRow34.StylePriority.UseFont = false;
            this.xrTableRow34.Weight = 1D;
            // 
            // txtCarryForward
            // 
            this.txtCarryForward.CanShrink = true;
            this.txtCarryForward.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.txtCarryForward.Name = "txtCarryForward";
            this.txtCarryForward.StylePriority.UseFont = false;
            this.txtCarryForward.StylePriority.UseTextAlignment = false;
            this.txtCarryForward.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.txtCarryForward.Weight = 1.4090204008825258D;
            // 
            // TxtDr
            // 
            this.TxtDr.CanShrink = true;
            this.TxtDr.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TxtDr.Name = "TxtDr";
            this.TxtDr.StylePriority.UseFont = false;
            this.TxtDr.StylePriority.UseTextAlignment = false;
            this.TxtDr.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.TxtDr.Weight = 0.5814402379902414D;
            // 
            // TxtCr
            // 
            this.TxtCr.CanShrink = true;
            this.TxtCr.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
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
            this.xrTableRow39.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8.25F);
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
            xrSummary13.FormatString = "{0:0.00;-0.00; }";
            xrSummary13.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrFinanceStSumDrAmt1.Summary = xrSummary13;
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
            xrSummary15.FormatString = "{0:0.00;-0.00; }";
            xrSummary15.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrFinanceStSumCrAmt1.Summary = xrSummary15;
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
            this.xrTable9.ForeColor = System.Drawing.Color.FromArgb(85, 101, 138);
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
            this.xrTableCell53.BackColor = System.Drawing.Color.FromArgb(255,224,192);
            this.xrTableCell53.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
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
            this.xrTableCell54.BackColor = System.Drawing.Color.FromArgb(255,224,192);
            this.xrTableCell54.CanShrink = true;
            this.xrTableCell54.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cStartTransactiondate, "Text", "")});
            this.xrTableCell54.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell54.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell54.Name = "xrTableCell54";
            this.xrTableCell54.StyleName = "GroupHeader";
            this.xrTableCell54.StylePriority.UseFont = false;
            this.xrTableCell54.Text = "xrTableCell54";
            this.xrTableCell54.Weight = 0.3627031016789215D;
            // 
            // xrTableCell58
            // 
            this.xrTableCell58.BackColor = System.Drawing.Color.FromArgb(255,224,192);
            this.xrTableCell58.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.2F, DevExpress.Drawing.DXFontStyle.Bold);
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
            this.xrTableCell57.BackColor = System.Drawing.Color.FromArgb(255,224,192);
            this.xrTableCell57.CanShrink = true;
            this.xrTableCell57.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.p_cEndTransactiondate, "Text", "")});
            this.xrTableCell57.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell57.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell57.Name = "xrTableCell57";
            this.xrTableCell57.StyleName = "GroupHeader";
            this.xrTableCell57.StylePriority.UseForeColor = false;
            this.xrTableCell57.Text = "xrTableCell57";
            this.xrTableCell57.Weight = 2.8880138205439536D;
        }

    }
}
