/*
 * Sets up GST service group headers, shared styles and hidden parameters, registers the report
 * bands, then finishes initializing the tables and the report.
 */
#pragma warning disable 1591

namespace BelmeRa.DAL.MobileReport
{
    partial class RptMobileGlobalBillGST
    {
        private void InitializeComponentPart8()
        {
            // 
            // xrTableCell68
            // 
            this.xrTableCell68.StyleName = "DescriptionDetails";
            this.xrTableCell68.StylePriority.UseFont = false;
            this.xrTableCell68.StylePriority.UseForeColor = false;
            this.xrTableCell68.Text = "xrTableCell102";
            this.xrTableCell68.Weight = 1.6709212882394087D;
            // 
            // xrTableCell69
            // 
            this.xrTableCell69.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell69.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell69.Name = "xrTableCell69";
            this.xrTableCell69.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell69.StyleName = "DescriptionHeader";
            this.xrTableCell69.StylePriority.UseFont = false;
            this.xrTableCell69.StylePriority.UseForeColor = false;
            this.xrTableCell69.Text = "Place of Supply";
            this.xrTableCell69.Weight = 0.563078225125079D;
            // 
            // xrTableCell70
            // 
            this.xrTableCell70.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.coblcclientstate")});
            this.xrTableCell70.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell70.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell70.Name = "xrTableCell70";
            this.xrTableCell70.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell70.StyleName = "DescriptionDetails";
            this.xrTableCell70.StylePriority.UseFont = false;
            this.xrTableCell70.StylePriority.UseForeColor = false;
            this.xrTableCell70.Weight = 1.2109874568067194D;
            // 
            // GrpGstService
            // 
            this.GrpGstService.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel4,
            this.xrTable10});
            this.GrpGstService.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GrpGstService.HeightF = 64.58334F;
            this.GrpGstService.Level = 5;
            this.GrpGstService.Name = "GrpGstService";
            // 
            // xrLabel4
            // 
            this.xrLabel4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel4.Font = new DevExpress.Drawing.DXFont("Times New Roman", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel4.ForeColor = System.Drawing.Color.Black;
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(350F, 46F);
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(131.187F, 17.62505F);
            this.xrLabel4.StylePriority.UseBorders = false;
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UseForeColor = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.Text = "TAX INVOICE ";
            this.xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTable10
            // 
            this.xrTable10.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            this.xrTable10.LocationFloat = new DevExpress.Utils.PointFloat(2.500002F, 0F);
            this.xrTable10.Name = "xrTable10";
            this.xrTable10.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow12,
            this.xrTableRow16});
            this.xrTable10.SizeF = new System.Drawing.SizeF(798.4316F, 40F);
            this.xrTable10.StyleName = "HeaderStyle";
            this.xrTable10.StylePriority.UseBackColor = false;
            // 
            // xrTableRow12
            // 
            this.xrTableRow12.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell98,
            this.xrTableCell102});
            this.xrTableRow12.Name = "xrTableRow12";
            this.xrTableRow12.StylePriority.UseTextAlignment = false;
            this.xrTableRow12.Weight = 0.576D;
            // 
            // xrTableCell98
            // 
            this.xrTableCell98.BackColor = System.Drawing.Color.White;
            this.xrTableCell98.BorderColor = System.Drawing.Color.White;
            this.xrTableCell98.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell98.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0)))});
            this.xrTableCell98.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell98.Name = "xrTableCell98";
            this.xrTableCell98.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableCell98.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell98.StyleName = "DescriptionHeader";
            this.xrTableCell98.StylePriority.UseBackColor = false;
            this.xrTableCell98.StylePriority.UseBorderColor = false;
            this.xrTableCell98.StylePriority.UseBorders = false;
            this.xrTableCell98.StylePriority.UseFont = false;
            this.xrTableCell98.StylePriority.UseForeColor = false;
            this.xrTableCell98.StylePriority.UsePadding = false;
            this.xrTableCell98.Text = "GST Number Of DP : ";
            this.xrTableCell98.Weight = 0.6171296401521358D;
            // 
            // xrTableCell102
            // 
            this.xrTableCell102.BackColor = System.Drawing.Color.White;
            this.xrTableCell102.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.cgstservicestatenumber")});
            this.xrTableCell102.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell102.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell102.Name = "xrTableCell102";
            this.xrTableCell102.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrTableCell102.StyleName = "DescriptionDetails";
            this.xrTableCell102.StylePriority.UseBackColor = false;
            this.xrTableCell102.StylePriority.UseFont = false;
            this.xrTableCell102.StylePriority.UseForeColor = false;
            this.xrTableCell102.Text = "xrTableCell102";
            this.xrTableCell102.Weight = 3.3052879259680283D;
            // 
            // xrTableRow16
            // 
            this.xrTableRow16.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell110,
            this.xrTableCell111});
            this.xrTableRow16.Name = "xrTableRow16";
            this.xrTableRow16.Weight = 0.576D;
            // 
            // xrTableCell110
            // 
            this.xrTableCell110.BackColor = System.Drawing.Color.White;
            this.xrTableCell110.BorderColor = System.Drawing.Color.White;
            this.xrTableCell110.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell110.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell110.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell110.Name = "xrTableCell110";
            this.xrTableCell110.StylePriority.UseBackColor = false;
            this.xrTableCell110.StylePriority.UseBorderColor = false;
            this.xrTableCell110.StylePriority.UseBorders = false;
            this.xrTableCell110.StylePriority.UseFont = false;
            this.xrTableCell110.StylePriority.UseForeColor = false;
            this.xrTableCell110.StylePriority.UseTextAlignment = false;
            this.xrTableCell110.Text = "Place Of Service     :";
            this.xrTableCell110.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell110.Weight = 0.6171296026715654D;
            // 
            // xrTableCell111
            // 
            this.xrTableCell111.BackColor = System.Drawing.Color.White;
            this.xrTableCell111.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportGlobalBillFirstPageSC.cclientservicestate")});
            this.xrTableCell111.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell111.ForeColor = System.Drawing.Color.Black;
            this.xrTableCell111.Name = "xrTableCell111";
            this.xrTableCell111.StylePriority.UseBackColor = false;
            this.xrTableCell111.StylePriority.UseFont = false;
            this.xrTableCell111.StylePriority.UseForeColor = false;
            this.xrTableCell111.StylePriority.UseTextAlignment = false;
            this.xrTableCell111.Text = "xrTableCell111";
            this.xrTableCell111.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell111.Weight = 3.3052879634485985D;
            // 
            // GroupHeader8
            // 
            this.GroupHeader8.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine4});
            this.GroupHeader8.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("cclientboid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader8.HeightF = 16.66667F;
            this.GroupHeader8.Level = 4;
            this.GroupHeader8.Name = "GroupHeader8";
            // 
            // xrLine4
            // 
            this.xrLine4.ForeColor = System.Drawing.Color.FromArgb(((byte)(169)), ((byte)(169)), ((byte)(169)));
            this.xrLine4.LocationFloat = new DevExpress.Utils.PointFloat(1.000047F, 0.9999743F);
            this.xrLine4.Name = "xrLine4";
            this.xrLine4.SizeF = new System.Drawing.SizeF(799.5819F, 10.91668F);
            this.xrLine4.StylePriority.UseForeColor = false;
            // 
            // formattingRule1
            // 
            this.formattingRule1.Condition = "iif([Parameters.p_bHoldingwithouvalue]=false,true,false)";
            this.formattingRule1.Name = "formattingRule1";
            // 
            // DescriptionDetails
            // 
            this.DescriptionDetails.BackColor = System.Drawing.Color.FromArgb(((byte)(238)), ((byte)(238)), ((byte)(238)));
            this.DescriptionDetails.BorderColor = System.Drawing.Color.White;
            this.DescriptionDetails.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            this.DescriptionDetails.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.DescriptionDetails.BorderWidth = 1F;
            this.DescriptionDetails.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            this.DescriptionDetails.Name = "DescriptionDetails";
            this.DescriptionDetails.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // DescriptionHeader
            // 
            this.DescriptionHeader.BackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(212)), ((byte)(212)));
            this.DescriptionHeader.BorderColor = System.Drawing.Color.White;
            this.DescriptionHeader.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            this.DescriptionHeader.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
            this.DescriptionHeader.BorderWidth = 1F;
            this.DescriptionHeader.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9F);
            this.DescriptionHeader.Name = "DescriptionHeader";
            this.DescriptionHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(8, 0, 0, 0, 100F);
            this.DescriptionHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // AlternetRow
            // 
            this.AlternetRow.BackColor = System.Drawing.Color.FromArgb(((byte)(238)), ((byte)(238)), ((byte)(238)));
            this.AlternetRow.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.2F);
            this.AlternetRow.Name = "AlternetRow";
            this.AlternetRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.AlternetRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // EvenRow
            // 
            this.EvenRow.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.2F);
            this.EvenRow.Name = "EvenRow";
            this.EvenRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.EvenRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // FooterStyle
            // 
            this.FooterStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(140)), ((byte)(0)));
            this.FooterStyle.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7.8F);
            this.FooterStyle.Name = "FooterStyle";
            // 
            // HeaderStyle
            // 
            this.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(85)), ((byte)(101)), ((byte)(138)));
            this.HeaderStyle.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7.8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.HeaderStyle.ForeColor = System.Drawing.Color.White;
            this.HeaderStyle.Name = "HeaderStyle";
            this.HeaderStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // GroupHeader
            // 
            this.GroupHeader.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(224)), ((byte)(192)));
            this.GroupHeader.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.GroupHeader.Name = "GroupHeader";
            this.GroupHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.BackColor = System.Drawing.Color.FromArgb(((byte)(251)), ((byte)(254)), ((byte)(197)));
            this.GroupHeader2.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.GroupHeader2.Name = "GroupHeader2";
            this.GroupHeader2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 7, 0, 0, 100F);
            this.GroupHeader2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.Name = "xrControlStyle1";
            this.xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // xrControlStyle2
            // 
            this.xrControlStyle2.Name = "xrControlStyle2";
            this.xrControlStyle2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // xrControlStyle3
            // 
            this.xrControlStyle3.Name = "xrControlStyle3";
            this.xrControlStyle3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // pbRundate
            // 
            this.pbRundate.Name = "pbRundate";
            this.pbRundate.Type = typeof(bool);
            this.pbRundate.ValueInfo = "False";
            this.pbRundate.Visible = false;
            // 
            // p_bRuntime
            // 
            this.p_bRuntime.Name = "p_bRuntime";
            this.p_bRuntime.Type = typeof(bool);
            this.p_bRuntime.ValueInfo = "False";
            this.p_bRuntime.Visible = false;
            // 
            // pcCompanyAddr1
            // 
            this.pcCompanyAddr1.Name = "pcCompanyAddr1";
            this.pcCompanyAddr1.ValueInfo = "ABC";
            this.pcCompanyAddr1.Visible = false;
            // 
            // pcCompanyAddr2
            // 
            this.pcCompanyAddr2.Name = "pcCompanyAddr2";
            this.pcCompanyAddr2.ValueInfo = "ABC";
            this.pcCompanyAddr2.Visible = false;
            // 
            // pcCompanyAddr3
            // 
            this.pcCompanyAddr3.Name = "pcCompanyAddr3";
            this.pcCompanyAddr3.ValueInfo = "ABC";
            this.pcCompanyAddr3.Visible = false;
            // 
            // pcCompanyCitystatepin
            // 
            this.pcCompanyCitystatepin.Name = "pcCompanyCitystatepin";
            this.pcCompanyCitystatepin.ValueInfo = "ABC";
            this.pcCompanyCitystatepin.Visible = false;
            // 
            // p_cCompanytelphone
            // 
            this.p_cCompanytelphone.Name = "p_cCompanytelphone";
            this.p_cCompanytelphone.ValueInfo = "123";
            this.p_cCompanytelphone.Visible = false;
            // 
            // p_cCompanyfax
            // 
            this.p_cCompanyfax.Name = "p_cCompanyfax";
            this.p_cCompanyfax.ValueInfo = "123";
            this.p_cCompanyfax.Visible = false;
            // 
            // p_bAccountInfo
            // 
            this.p_bAccountInfo.Name = "p_bAccountInfo";
            this.p_bAccountInfo.Type = typeof(bool);
            this.p_bAccountInfo.ValueInfo = "False";
            this.p_bAccountInfo.Visible = false;
            // 
            // p_bTranOnlyChg
            // 
            this.p_bTranOnlyChg.Name = "p_bTranOnlyChg";
            this.p_bTranOnlyChg.Type = typeof(bool);
            this.p_bTranOnlyChg.ValueInfo = "False";
            this.p_bTranOnlyChg.Visible = false;
            // 
            // p_bAcknowledge
            // 
            this.p_bAcknowledge.Name = "p_bAcknowledge";
            this.p_bAcknowledge.Type = typeof(bool);
            this.p_bAcknowledge.ValueInfo = "False";
            this.p_bAcknowledge.Visible = false;
            // 
            // p_bAllTran
            // 
            this.p_bAllTran.Name = "p_bAllTran";
            this.p_bAllTran.Type = typeof(bool);
            this.p_bAllTran.ValueInfo = "False";
            this.p_bAllTran.Visible = false;
            // 
            // p_bHoldingwithouvalue
            // 
            this.p_bHoldingwithouvalue.Name = "p_bHoldingwithouvalue";
            this.p_bHoldingwithouvalue.Type = typeof(bool);
            this.p_bHoldingwithouvalue.ValueInfo = "False";
            this.p_bHoldingwithouvalue.Visible = false;
            // 
            // p_cSortOrder
            // 
            this.p_cSortOrder.Name = "p_cSortOrder";
            this.p_cSortOrder.ValueInfo = "BOID";
            this.p_cSortOrder.Visible = false;
            // 
            // p_cCompanyfoot
            // 
            this.p_cCompanyfoot.Name = "p_cCompanyfoot";
            this.p_cCompanyfoot.ValueInfo = "abc";
            this.p_cCompanyfoot.Visible = false;
            // 
            // p_bZeroBill
            // 
            this.p_bZeroBill.Name = "p_bZeroBill";
            this.p_bZeroBill.Type = typeof(bool);
            this.p_bZeroBill.ValueInfo = "False";
            this.p_bZeroBill.Visible = false;
            // 
            // p_bPrintAllAC
            // 
            this.p_bPrintAllAC.Name = "p_bPrintAllAC";
            this.p_bPrintAllAC.Type = typeof(bool);
            this.p_bPrintAllAC.ValueInfo = "False";
            this.p_bPrintAllAC.Visible = false;
            // 
            // p_cRoundoff
            // 
            this.p_cRoundoff.Name = "p_cRoundoff";
            this.p_cRoundoff.ValueInfo = "N";
            this.p_cRoundoff.Visible = false;
            // 
            // p_bClientList
            // 
            this.p_bClientList.Name = "p_bClientList";
            this.p_bClientList.Type = typeof(bool);
            this.p_bClientList.ValueInfo = "False";
            this.p_bClientList.Visible = false;
            // 
            // p_bDebitBal
            // 
            this.p_bDebitBal.Name = "p_bDebitBal";
            this.p_bDebitBal.Type = typeof(bool);
            this.p_bDebitBal.ValueInfo = "False";
            this.p_bDebitBal.Visible = false;
            // 
            // pcStRegNo
            // 
            this.pcStRegNo.Name = "pcStRegNo";
            this.pcStRegNo.ValueInfo = "123";
            this.pcStRegNo.Visible = false;
            // 
            // p_bHoldWithvalue
            // 
            this.p_bHoldWithvalue.Name = "p_bHoldWithvalue";
            this.p_bHoldWithvalue.Type = typeof(bool);
            this.p_bHoldWithvalue.ValueInfo = "False";
            this.p_bHoldWithvalue.Visible = false;
            // 
            // p_bFinancialSt
            // 
            this.p_bFinancialSt.Name = "p_bFinancialSt";
            this.p_bFinancialSt.Type = typeof(bool);
            this.p_bFinancialSt.ValueInfo = "False";
            this.p_bFinancialSt.Visible = false;
            // 
            // p_bBillSummary
            // 
            this.p_bBillSummary.Name = "p_bBillSummary";
            this.p_bBillSummary.Type = typeof(bool);
            this.p_bBillSummary.ValueInfo = "False";
            this.p_bBillSummary.Visible = false;
            // 
            // p_cBillFromdate
            // 
            this.p_cBillFromdate.Name = "p_cBillFromdate";
            this.p_cBillFromdate.ValueInfo = "01/04/2012";
            this.p_cBillFromdate.Visible = false;
            // 
            // p_cBillTodate
            // 
            this.p_cBillTodate.Name = "p_cBillTodate";
            this.p_cBillTodate.ValueInfo = "01/02/2012";
            this.p_cBillTodate.Visible = false;
            // 
            // p_cDispBranchName
            // 
            this.p_cDispBranchName.Name = "p_cDispBranchName";
            this.p_cDispBranchName.ValueInfo = "N";
            this.p_cDispBranchName.Visible = false;
            // 
            // p_cDispFamilyName
            // 
            this.p_cDispFamilyName.Name = "p_cDispFamilyName";
            this.p_cDispFamilyName.ValueInfo = "N";
            this.p_cDispFamilyName.Visible = false;
            // 
            // p_bOmitBoAddr
            // 
            this.p_bOmitBoAddr.Name = "p_bOmitBoAddr";
            this.p_bOmitBoAddr.Type = typeof(bool);
            this.p_bOmitBoAddr.ValueInfo = "False";
            this.p_bOmitBoAddr.Visible = false;
            // 
            // p_bFinanForHoldTran
            // 
            this.p_bFinanForHoldTran.Name = "p_bFinanForHoldTran";
            this.p_bFinanForHoldTran.Type = typeof(bool);
            this.p_bFinanForHoldTran.ValueInfo = "False";
            this.p_bFinanForHoldTran.Visible = false;
            // 
            // p_bPreprinted
            // 
            this.p_bPreprinted.Name = "p_bPreprinted";
            this.p_bPreprinted.Type = typeof(bool);
            this.p_bPreprinted.ValueInfo = "False";
            this.p_bPreprinted.Visible = false;
            // 
            // p_nReportTop
            // 
            this.p_nReportTop.Name = "p_nReportTop";
            this.p_nReportTop.Type = typeof(short);
            this.p_nReportTop.ValueInfo = "0";
            this.p_nReportTop.Visible = false;
            // 
            // p_bPageEject
            // 
            this.p_bPageEject.Description = "Parameter1";
            this.p_bPageEject.Name = "p_bPageEject";
            this.p_bPageEject.Type = typeof(bool);
            this.p_bPageEject.ValueInfo = "False";
            this.p_bPageEject.Visible = false;
            // 
            // FileName
            // 
            this.FileName.Description = "Parameter1";
            this.FileName.Name = "FileName";
            this.FileName.Visible = false;
            // 
            // DualPrinting
            // 
            this.DualPrinting.Description = "Parameter1";
            this.DualPrinting.Name = "DualPrinting";
            this.DualPrinting.Type = typeof(int);
            this.DualPrinting.ValueInfo = "0";
            this.DualPrinting.Visible = false;
            // 
            // ReportPDFPasswordType
            // 
            this.ReportPDFPasswordType.Description = "Parameter1";
            this.ReportPDFPasswordType.Name = "ReportPDFPasswordType";
            this.ReportPDFPasswordType.Type = typeof(int);
            this.ReportPDFPasswordType.ValueInfo = "0";
            this.ReportPDFPasswordType.Visible = false;
            // 
            // p_bAbmlFormat
            // 
            this.p_bAbmlFormat.Name = "p_bPrideraFormat";
            this.p_bAbmlFormat.Type = typeof(bool);
            this.p_bAbmlFormat.ValueInfo = "False";
            this.p_bAbmlFormat.Visible = false;
            // 
            // QueryParameters
            // 
            this.QueryParameters.Name = "QueryParameters";
            this.QueryParameters.Visible = false;
            // 
            // FilePath
            // 
            this.FilePath.Name = "FilePath";
            this.FilePath.Visible = false;
            // 
            // pnserviceaccode
            // 
            this.pnserviceaccode.Description = "Parameter1";
            this.pnserviceaccode.Name = "pnserviceaccode";
            this.pnserviceaccode.Type = typeof(int);
            this.pnserviceaccode.ValueInfo = "0";
            this.pnserviceaccode.Visible = false;
            // 
            // RptMobileGlobalBillGST
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter,
            this.BillFirstPageDetail,
            this.TransactAllDetail,
            this.HoldingDetail,
            this.FinanceStDetail,
            this.BillSummaryDetail,
            this.TransactOnlyDetail,
            this.LedgerDetail,
            this.GroupHeader4,
            this.GroupHeader5,
            this.GroupHeader6,
            this.GroupHeader7,
            this.grpGstCl,
            this.GrpGstService,
            this.GroupHeader8});
            this.BorderColor = System.Drawing.Color.White;
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.formattingRule1});
            this.Margins = new DevExpress.Drawing.DXMargins(14F, 0F, 0F, 16F);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.pbRundate,
            this.p_bRuntime,
            this.pcCompanyName,
            this.pcCompanyAddr1,
            this.pcCompanyAddr2,
            this.pcCompanyAddr3,
            this.pcCompanyCitystatepin,
            this.p_cCompanytelphone,
            this.p_cCompanyfax,
            this.p_bAccountInfo,
            this.p_bTranOnlyChg,
            this.p_bAcknowledge,
            this.p_bAllTran,
            this.p_bHoldingwithouvalue,
            this.p_cSortOrder,
            this.p_cCompanyfoot,
            this.p_bZeroBill,
            this.p_bPrintAllAC,
            this.p_cRoundoff,
            this.p_bClientList,
            this.p_bDebitBal,
            this.pcStRegNo,
            this.pcStRegDate,
            this.pcItPan,
            this.p_bHoldWithvalue,
            this.p_bFinancialSt,
            this.p_bBillSummary,
            this.p_cBillFromdate,
            this.p_cBillTodate,
            this.p_cStartTransactiondate,
            this.p_cEndTransactiondate,
            this.p_cPrintDueDate,
            this.p_cDispBranchName,
            this.p_cDispFamilyName,
            this.p_bOmitBoAddr,
            this.p_bFinanForHoldTran,
            this.p_bPreprinted,
            this.p_nReportTop,
            this.p_bPageEject,
            this.pcCompanytelfaxmail,
            this.FileName,
            this.BillNotesFilename,
            this.HoldingNotes,
            this.TransactionNotes,
            this.DualPrinting,
            this.ReportPDFPasswordType,
            this.p_bAbmlFormat,
            this.QueryParameters,
            this.FilePath,
            this.pnserviceaccode});
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.DescriptionDetails,
            this.DescriptionHeader,
            this.AlternetRow,
            this.EvenRow,
            this.FooterStyle,
            this.HeaderStyle,
            this.GroupHeader,
            this.GroupHeader2,
            this.xrControlStyle1,
            this.xrControlStyle2,
            this.xrControlStyle3});
            this.Version = "17.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable57)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable55)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}

#pragma warning restore 1591
