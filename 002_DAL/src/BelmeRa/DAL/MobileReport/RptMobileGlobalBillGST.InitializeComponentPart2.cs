/*
 * Builds the fee rows, tax totals that restart for each group, round-off and bill-amount rows, and
 * an invoice header grouped by bill then client.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace BelmeRa.DAL.MobileReport
{
    public partial class RptMobileGlobalBillGST
    {
        /// <summary>
        /// The format "{0:0.00;-0.00; }" prints 12.5 as 12.50 and -3 as -3.00, and shows zero as a
        /// blank.
        /// </summary>
        private void InitializeComponentPart2()
        {
            DevExpress.XtraReports.UI.XRSummary xrSummary15 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary14 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary13 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary5 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary6 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary7 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary10 = new DevExpress.XtraReports.UI.XRSummary();

            this.BillFirstPageDet.HeightF = 21.87499F;
            this.BillFirstPageDet.Name = "BillFirstPageDet";

            this.xrTable50.EvenStyleName = "EvenRow";
            this.xrTable50.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 0F);
            this.xrTable50.Name = "xrTable50";
            this.xrTable50.OddStyleName = "AlternetRow";
            this.xrTable50.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow11});
            this.xrTable50.SizeF = new System.Drawing.SizeF(798.4318F, 20F);
            this.xrTable50.StylePriority.UseFont = false;

            this.xrTableRow11.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell141,
            this.xrTableCell208,
            this.xrTableCell72,
            this.xrTableCell74,
            this.xrTableCell75,
            this.xrTableCell64,
            this.xrTableCell73,
            this.xrTableCell65,
            this.xrTableCell66,
            this.xrTableCell71,
            this.xrTableCell23});
            this.xrTableRow11.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            this.xrTableRow11.Name = "xrTableRow11";
            this.xrTableRow11.StylePriority.UseFont = false;
            this.xrTableRow11.StylePriority.UseTextAlignment = false;
            this.xrTableRow11.Weight = 1.1111111111111112;

            this.xrTableCell141.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.cfeesdescription")});
            this.xrTableCell141.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell141.Name = "xrTableCell141";
            this.xrTableCell141.StylePriority.UseFont = false;
            this.xrTableCell141.StylePriority.UseTextAlignment = false;
            this.xrTableCell141.Text = "xrTableCell141";
            this.xrTableCell141.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell141.Weight = 3.439989453116562;

            this.xrTableCell208.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.nbillvalue", "{0:0.00;-0.00; }")});
            this.xrTableCell208.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell208.Name = "xrTableCell208";
            this.xrTableCell208.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell208.StylePriority.UseFont = false;
            this.xrTableCell208.StylePriority.UsePadding = false;
            this.xrTableCell208.StylePriority.UseTextAlignment = false;
            this.xrTableCell208.Text = "xrTableCell208";
            this.xrTableCell208.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell208.Weight = 1.39948308329997;
         
            this.xrTableCell72.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NCGSTPERCENT", "{0:0.00;-0.00; }")});
            this.xrTableCell72.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell72.Name = "xrTableCell72";
            this.xrTableCell72.StylePriority.UseFont = false;
            this.xrTableCell72.StylePriority.UseTextAlignment = false;
            this.xrTableCell72.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell72.Weight = 0.8457351514236532;

            this.xrTableCell74.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NCGSTSTAX", "{0:0.00;-0.00; }")});
            this.xrTableCell74.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell74.Name = "xrTableCell74";
            this.xrTableCell74.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell74.StylePriority.UseFont = false;
            this.xrTableCell74.StylePriority.UsePadding = false;
            this.xrTableCell74.StylePriority.UseTextAlignment = false;
            this.xrTableCell74.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell74.Weight = 1.0183044071846947;

            this.xrTableCell75.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NSGSTPERCENT", "{0:0.00;-0.00; }")});
            this.xrTableCell75.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell75.Name = "xrTableCell75";
            this.xrTableCell75.StylePriority.UseFont = false;
            this.xrTableCell75.StylePriority.UseTextAlignment = false;
            this.xrTableCell75.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell75.Weight = 0.8647911612047103;

            this.xrTableCell64.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NSGSTSTAX", "{0:0.00;-0.00; }")});
            this.xrTableCell64.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell64.Name = "xrTableCell64";
            this.xrTableCell64.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell64.StylePriority.UseFont = false;
            this.xrTableCell64.StylePriority.UsePadding = false;
            this.xrTableCell64.StylePriority.UseTextAlignment = false;
            this.xrTableCell64.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell64.Weight = 1.162393701248473;

            this.xrTableCell73.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NUGSTPERCENT", "{0:0.00;-0.00; }")});
            this.xrTableCell73.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell73.Name = "xrTableCell73";
            this.xrTableCell73.StylePriority.UseFont = false;
            this.xrTableCell73.StylePriority.UseTextAlignment = false;
            this.xrTableCell73.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell73.Weight = 0.9406038350091347;

            this.xrTableCell65.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NUGSTSTAX", "{0:0.00;-0.00; }")});
            this.xrTableCell65.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell65.Name = "xrTableCell65";
            this.xrTableCell65.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell65.StylePriority.UseFont = false;
            this.xrTableCell65.StylePriority.UsePadding = false;
            this.xrTableCell65.StylePriority.UseTextAlignment = false;
            this.xrTableCell65.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell65.Weight = 1.1464189719699753;

            this.xrTableCell66.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NIGSTPERCENT", "{0:0.00;-0.00; }")});
            this.xrTableCell66.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell66.Name = "xrTableCell66";
            this.xrTableCell66.StylePriority.UseFont = false;
            this.xrTableCell66.StylePriority.UseTextAlignment = false;
            this.xrTableCell66.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell66.Weight = 0.7867693695645411;

            this.xrTableCell71.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NIGSTSTAX", "{0:0.00;-0.00; }")});
            this.xrTableCell71.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell71.Name = "xrTableCell71";
            this.xrTableCell71.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell71.StylePriority.UseFont = false;
            this.xrTableCell71.StylePriority.UsePadding = false;
            this.xrTableCell71.StylePriority.UseTextAlignment = false;
            this.xrTableCell71.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell71.Weight = 1.13226872610084;

            this.xrTableCell23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NTOTAL", "{0:0.00;-0.00; }")});
            this.xrTableCell23.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell23.Name = "xrTableCell23";
            this.xrTableCell23.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.StylePriority.UsePadding = false;
            this.xrTableCell23.StylePriority.UseTextAlignment = false;
            this.xrTableCell23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell23.Weight = 1.70551825041996;

            this.GroupFooterBillFirstPageFee.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {

                this.xrTable37,
                this.xrTable34,
                this.xrTable33,
                this.xrTableSum});
            this.GroupFooterBillFirstPageFee.HeightF = 87.5F;
            this.GroupFooterBillFirstPageFee.KeepTogether = true;
            this.GroupFooterBillFirstPageFee.Name = "GroupFooterBillFirstPageFee";
            this.GroupFooterBillFirstPageFee.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.GroupFooterBillFirstPageFee.StylePriority.UsePadding = false;
            this.GroupFooterBillFirstPageFee.StylePriority.UseTextAlignment = false;
            this.GroupFooterBillFirstPageFee.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            this.xrTable37.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            this.xrTable37.ForeColor = System.Drawing.Color.White;
            this.xrTable37.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 22.625F);
            this.xrTable37.Name = "xrTable37";
            this.xrTable37.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow17});
            this.xrTable37.SizeF = new System.Drawing.SizeF(798.9317F, 20.00001F);
            this.xrTable37.StylePriority.UseBackColor = false;
            this.xrTable37.StylePriority.UseForeColor = false;

            this.xrTableRow17.BackColor = System.Drawing.Color.FromArgb(((byte)(176)), ((byte)(196)), ((byte)(222)));
            this.xrTableRow17.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell116,
            this.xrTableCell119});
            this.xrTableRow17.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            this.xrTableRow17.Name = "xrTableRow17";
            this.xrTableRow17.StylePriority.UseBackColor = false;
            this.xrTableRow17.StylePriority.UseFont = false;
            this.xrTableRow17.Weight = 0.8D;

            this.xrTableCell116.CanShrink = true;
            this.xrTableCell116.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell116.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell116.Name = "xrTableCell116";
            this.xrTableCell116.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell116.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell116.StylePriority.UseFont = false;
            this.xrTableCell116.StylePriority.UseForeColor = false;
            this.xrTableCell116.StylePriority.UsePadding = false;
            this.xrTableCell116.StylePriority.UseTextAlignment = false;
            this.xrTableCell116.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell116.Weight = 1.9198633104709173;


            this.xrTableCell119.CanShrink = true;
            this.xrTableCell119.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell119.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell119.Name = "xrTableCell119";
            this.xrTableCell119.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell119.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell119.StylePriority.UseFont = false;
            this.xrTableCell119.StylePriority.UseForeColor = false;
            this.xrTableCell119.StylePriority.UsePadding = false;
            this.xrTableCell119.StylePriority.UseTextAlignment = false;
            xrSummary15.FormatString = "{0:0.00;-0.00; }";
            this.xrTableCell119.Summary = xrSummary15;
            this.xrTableCell119.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell119.Weight = 6.145440765355096;

            this.xrTable34.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            this.xrTable34.ForeColor = System.Drawing.Color.White;
            this.xrTable34.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 43F);
            this.xrTable34.Name = "xrTable34";
            this.xrTable34.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow6});
            this.xrTable34.SizeF = new System.Drawing.SizeF(798.9315F, 20F);
            this.xrTable34.StylePriority.UseBackColor = false;
            this.xrTable34.StylePriority.UseForeColor = false;

            this.xrTableRow6.BackColor = System.Drawing.Color.FromArgb(((byte)(176)), ((byte)(196)), ((byte)(222)));
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell112,
            this.xrTableCell113});
            this.xrTableRow6.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.StylePriority.UseBackColor = false;
            this.xrTableRow6.StylePriority.UseFont = false;
            this.xrTableRow6.Weight = 0.8D;

            this.xrTableCell112.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell112.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell112.Name = "xrTableCell112";
            this.xrTableCell112.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell112.StylePriority.UseFont = false;
            this.xrTableCell112.StylePriority.UseForeColor = false;
            this.xrTableCell112.StylePriority.UsePadding = false;
            this.xrTableCell112.StylePriority.UseTextAlignment = false;
            this.xrTableCell112.Text = "Round Off";
            this.xrTableCell112.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell112.Weight = 1.8999024547268437;

            this.xrTableCell113.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.Balance", "{0:0.00;-0.00; }")});
            this.xrTableCell113.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell113.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell113.Name = "xrTableCell113";
            this.xrTableCell113.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell113.StylePriority.UseFont = false;
            this.xrTableCell113.StylePriority.UseForeColor = false;
            this.xrTableCell113.StylePriority.UsePadding = false;
            this.xrTableCell113.StylePriority.UseTextAlignment = false;
            xrSummary14.FormatString = "{0:0.00;-0.00; }";
            this.xrTableCell113.Summary = xrSummary14;
            this.xrTableCell113.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell113.Weight = 6.081544547187703;

            this.xrTable33.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            this.xrTable33.ForeColor = System.Drawing.Color.White;
            this.xrTable33.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 64.99998F);
            this.xrTable33.Name = "xrTable33";
            this.xrTable33.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow5});
            this.xrTable33.SizeF = new System.Drawing.SizeF(798.9316F, 20F);
            this.xrTable33.StylePriority.UseBackColor = false;
            this.xrTable33.StylePriority.UseForeColor = false;

            this.xrTableRow5.BackColor = System.Drawing.Color.FromArgb(((byte)(176)), ((byte)(196)), ((byte)(222)));
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell103,
            this.xrTableCell118});
            this.xrTableRow5.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.StylePriority.UseBackColor = false;
            this.xrTableRow5.StylePriority.UseFont = false;
            this.xrTableRow5.Weight = 0.8D;

            this.xrTableCell103.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell103.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell103.Name = "xrTableCell103";
            this.xrTableCell103.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell103.StylePriority.UseFont = false;
            this.xrTableCell103.StylePriority.UseForeColor = false;
            this.xrTableCell103.StylePriority.UsePadding = false;
            this.xrTableCell103.StylePriority.UseTextAlignment = false;
            this.xrTableCell103.Text = "Total";
            this.xrTableCell103.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell103.Weight = 1.8926322789782721;

            this.xrTableCell118.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NBILLAMOUNT", "{0:0.00;-0.00; }")});
            this.xrTableCell118.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell118.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell118.Name = "xrTableCell118";
            this.xrTableCell118.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell118.StylePriority.UseFont = false;
            this.xrTableCell118.StylePriority.UseForeColor = false;
            this.xrTableCell118.StylePriority.UsePadding = false;
            this.xrTableCell118.StylePriority.UseTextAlignment = false;
            xrSummary13.FormatString = "{0:0.00;-0.00; }";
            this.xrTableCell118.Summary = xrSummary13;
            this.xrTableCell118.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell118.Weight = 6.058273459234489;

            this.xrTableSum.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            this.xrTableSum.ForeColor = System.Drawing.Color.White;
            this.xrTableSum.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 1F);
            this.xrTableSum.Name = "xrTableSum";
            this.xrTableSum.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow81});
            this.xrTableSum.SizeF = new System.Drawing.SizeF(798.4318F, 20F);
            this.xrTableSum.StylePriority.UseBackColor = false;
            this.xrTableSum.StylePriority.UseForeColor = false;

            this.xrTableRow81.BackColor = System.Drawing.Color.FromArgb(((byte)(176)), ((byte)(196)), ((byte)(222)));
            this.xrTableRow81.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell266,
            this.xrBillSum,
            this.xrTableCell95,
            this.xrTableCell93,
            this.xrTableCell94,
            this.xrTableCell97,
            this.xrTableCell76});
            this.xrTableRow81.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9.75F);
            this.xrTableRow81.Name = "xrTableRow81";
            this.xrTableRow81.StylePriority.UseBackColor = false;
            this.xrTableRow81.StylePriority.UseFont = false;
            this.xrTableRow81.Weight = 0.8D;

            this.xrTableCell266.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell266.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell266.Name = "xrTableCell266";
            this.xrTableCell266.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell266.StylePriority.UseFont = false;
            this.xrTableCell266.StylePriority.UseForeColor = false;
            this.xrTableCell266.StylePriority.UsePadding = false;
            this.xrTableCell266.StylePriority.UseTextAlignment = false;
            this.xrTableCell266.Text = "Total";
            this.xrTableCell266.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell266.Weight = 1.89990260716446;

            this.xrBillSum.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.nbillvalue")});
            this.xrBillSum.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point,
                new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrBillSum.ForeColor = System.Drawing.Color.Black;
            this.xrBillSum.Name = "xrBillSum";
            this.xrBillSum.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrBillSum.StylePriority.UseFont = false;
            this.xrBillSum.StylePriority.UseForeColor = false;
            this.xrBillSum.StylePriority.UsePadding = false;
            this.xrBillSum.StylePriority.UseTextAlignment = false;
            xrSummary2.FormatString = "{0:0.00;-0.00; }";
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrBillSum.Summary = xrSummary2;
            this.xrBillSum.Text = "xrBillSum";
            this.xrBillSum.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrBillSum.Weight = 0.7729331572033973;

            this.xrTableCell95.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NCGSTSTAX")});
            this.xrTableCell95.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell95.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell95.Name = "xrTableCell95";
            this.xrTableCell95.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell95.StylePriority.UseFont = false;
            this.xrTableCell95.StylePriority.UseForeColor = false;
            this.xrTableCell95.StylePriority.UsePadding = false;
            this.xrTableCell95.StylePriority.UseTextAlignment = false;
            xrSummary3.FormatString = "{0:0.00;-0.00; }";
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTableCell95.Summary = xrSummary3;
            this.xrTableCell95.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell95.Weight = 1.0295066760526073;

            this.xrTableCell93.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NSGSTSTAX")});
            this.xrTableCell93.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell93.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell93.Name = "xrTableCell93";
            this.xrTableCell93.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell93.StylePriority.UseFont = false;
            this.xrTableCell93.StylePriority.UseForeColor = false;
            this.xrTableCell93.StylePriority.UsePadding = false;
            this.xrTableCell93.StylePriority.UseTextAlignment = false;
            xrSummary5.FormatString = "{0:0.00;-0.00; }";
            xrSummary5.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTableCell93.Summary = xrSummary5;
            this.xrTableCell93.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell93.Weight = 1.1196129883716486;

            this.xrTableCell94.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NUGSTSTAX")});
            this.xrTableCell94.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell94.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell94.Name = "xrTableCell94";
            this.xrTableCell94.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell94.StylePriority.UseFont = false;
            this.xrTableCell94.StylePriority.UseForeColor = false;
            this.xrTableCell94.StylePriority.UsePadding = false;
            this.xrTableCell94.StylePriority.UseTextAlignment = false;
            xrSummary6.FormatString = "{0:0.00;-0.00; }";
            xrSummary6.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTableCell94.Summary = xrSummary6;
            this.xrTableCell94.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell94.Weight = 1.1526607169517435;

            this.xrTableCell97.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NIGSTSTAX")});
            this.xrTableCell97.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell97.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell97.Name = "xrTableCell97";
            this.xrTableCell97.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell97.StylePriority.UseFont = false;
            this.xrTableCell97.StylePriority.UseForeColor = false;
            this.xrTableCell97.StylePriority.UsePadding = false;
            this.xrTableCell97.StylePriority.UseTextAlignment = false;
            xrSummary7.FormatString = "{0:0.00;-0.00; }";
            xrSummary7.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTableCell97.Summary = xrSummary7;
            this.xrTableCell97.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell97.Weight = 1.0598823550268688;

            this.xrTableCell76.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.NTOTAL")});
            this.xrTableCell76.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell76.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell76.Name = "xrTableCell76";
            this.xrTableCell76.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 2, 0, 0, 100F);
            this.xrTableCell76.StylePriority.UseFont = false;
            this.xrTableCell76.StylePriority.UseForeColor = false;
            this.xrTableCell76.StylePriority.UsePadding = false;
            this.xrTableCell76.StylePriority.UseTextAlignment = false;
            xrSummary10.FormatString = "{0:0.00;-0.00; }";
            xrSummary10.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.xrTableCell76.Summary = xrSummary10;
            this.xrTableCell76.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell76.Weight = 0.9419571163473441;

            this.GroupFirstBillFee.BorderWidth = 1F;
            this.GroupFirstBillFee.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable31});
            this.GroupFirstBillFee.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cbillnumber", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupFirstBillFee.HeightF = 60F;
            this.GroupFirstBillFee.KeepTogether = true;
            this.GroupFirstBillFee.Name = "GroupFirstBillFee";
            this.GroupFirstBillFee.StylePriority.UseBorderWidth = false;

            this.xrTable31.BackColor = System.Drawing.Color.FromArgb(((byte)(85)), ((byte)(101)), ((byte)(138)));
            this.xrTable31.BorderColor = System.Drawing.Color.Transparent;
            this.xrTable31.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable31.BorderWidth = 0.2F;
            this.xrTable31.ForeColor = System.Drawing.Color.White;
            this.xrTable31.LocationFloat = new DevExpress.Utils.PointFloat(2.5F, 0F);
            this.xrTable31.Name = "xrTable31";
            this.xrTable31.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow80,
            this.xrTableRow7,
            this.xrTableRow9});
            this.xrTable31.SizeF = new System.Drawing.SizeF(798.5819F, 60F);
            this.xrTable31.StylePriority.UseBackColor = false;
            this.xrTable31.StylePriority.UseBorderColor = false;
            this.xrTable31.StylePriority.UseBorders = false;
            this.xrTable31.StylePriority.UseBorderWidth = false;
            this.xrTable31.StylePriority.UseFont = false;
            this.xrTable31.StylePriority.UseForeColor = false;


            this.xrTableRow80.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell258,
            this.xrInvno,
            this.xrTableCell114,
            this.xrTableCell115,
            this.xrTableCell101,
            this.xrFromBilldate,
            this.xrTableCell20,
            this.xrToBillDate});
            this.xrTableRow80.Name = "xrTableRow80";
            this.xrTableRow80.StylePriority.UseTextAlignment = false;
            this.xrTableRow80.Weight = 0.8D;

            this.xrTableCell258.BackColor = System.Drawing.Color.FromArgb(((byte)(85)), ((byte)(101)), ((byte)(138)));
            this.xrTableCell258.BorderColor = System.Drawing.Color.White;
            this.xrTableCell258.BorderWidth = 0.1F;
            this.xrTableCell258.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.xrTableCell258.Name = "xrTableCell258";
            this.xrTableCell258.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell258.RowSpan = 2;
            this.xrTableCell258.StylePriority.UseBackColor = false;
            this.xrTableCell258.StylePriority.UseBorderColor = false;
            this.xrTableCell258.StylePriority.UseBorderWidth = false;
            this.xrTableCell258.StylePriority.UseFont = false;
            this.xrTableCell258.StylePriority.UsePadding = false;
            this.xrTableCell258.StylePriority.UseTextAlignment = false;
            this.xrTableCell258.Text = "Invoice Number";
            this.xrTableCell258.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableCell258.Weight = 0.8123264321195726;

            this.xrInvno.BorderColor = System.Drawing.Color.White;
            this.xrInvno.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrInvno.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.cinvoicenumber", "{0}")});
            this.xrInvno.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.xrInvno.Name = "xrInvno";
            this.xrInvno.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrInvno.StylePriority.UseBorderColor = false;
            this.xrInvno.StylePriority.UseBorders = false;
            this.xrInvno.StylePriority.UseFont = false;
            this.xrInvno.StylePriority.UsePadding = false;
            this.xrInvno.StylePriority.UseTextAlignment = false;
            this.xrInvno.Text = "xrInvno";
            this.xrInvno.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrInvno.Weight = 1.397667247424762;

            this.xrTableCell114.BorderColor = System.Drawing.Color.White;
            this.xrTableCell114.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.xrTableCell114.Name = "xrTableCell114";
            this.xrTableCell114.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell114.StylePriority.UseBorderColor = false;
            this.xrTableCell114.StylePriority.UseFont = false;
            this.xrTableCell114.StylePriority.UsePadding = false;
            this.xrTableCell114.StylePriority.UseTextAlignment = false;
            this.xrTableCell114.Text = "Bill No";
            this.xrTableCell114.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell114.Weight = 0.3922533662413502;

            this.xrTableCell115.BorderColor = System.Drawing.Color.White;
            this.xrTableCell115.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.nbillnumber", "{0}")});
            this.xrTableCell115.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.xrTableCell115.Name = "xrTableCell115";
            this.xrTableCell115.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell115.StylePriority.UseBorderColor = false;
            this.xrTableCell115.StylePriority.UseFont = false;
            this.xrTableCell115.StylePriority.UsePadding = false;
            this.xrTableCell115.StylePriority.UseTextAlignment = false;
            this.xrTableCell115.Text = "xrTableCell115";
            this.xrTableCell115.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell115.Weight = 0.8492543382915412;

            this.xrTableCell101.BorderColor = System.Drawing.Color.White;
            this.xrTableCell101.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.xrTableCell101.Name = "xrTableCell101";
            this.xrTableCell101.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell101.StylePriority.UseBorderColor = false;
            this.xrTableCell101.StylePriority.UseFont = false;
            this.xrTableCell101.StylePriority.UsePadding = false;
            this.xrTableCell101.StylePriority.UseTextAlignment = false;
            this.xrTableCell101.Text = "From Date";
            this.xrTableCell101.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell101.Weight = 0.5288419615779322;

            this.xrFromBilldate.BorderColor = System.Drawing.Color.White;
            this.xrFromBilldate.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.cDSTARTTRANSACTIONDATE")});
            this.xrFromBilldate.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.xrFromBilldate.Name = "xrFromBilldate";
            this.xrFromBilldate.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrFromBilldate.StylePriority.UseBorderColor = false;
            this.xrFromBilldate.StylePriority.UseFont = false;
            this.xrFromBilldate.StylePriority.UsePadding = false;
            this.xrFromBilldate.StylePriority.UseTextAlignment = false;
            this.xrFromBilldate.Text = "xrFromBilldate";
            this.xrFromBilldate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrFromBilldate.Weight = 0.9495110837801727;

            this.xrTableCell20.BorderColor = System.Drawing.Color.White;
            this.xrTableCell20.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell20.StylePriority.UseBorderColor = false;
            this.xrTableCell20.StylePriority.UseFont = false;
            this.xrTableCell20.StylePriority.UsePadding = false;
            this.xrTableCell20.StylePriority.UseTextAlignment = false;
            this.xrTableCell20.Text = "To Date";
            this.xrTableCell20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell20.Weight = 0.8730842904757689;

            this.xrToBillDate.BorderColor = System.Drawing.Color.White;
            this.xrToBillDate.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Double;
            this.xrToBillDate.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.cDENDTRANSACTIONDATE")});
            this.xrToBillDate.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.xrToBillDate.Name = "xrToBillDate";
        }
    }
}
