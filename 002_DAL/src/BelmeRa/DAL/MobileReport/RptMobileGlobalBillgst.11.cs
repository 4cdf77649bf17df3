/*
 * Declares the layout objects of a DevExpress XtraReport for a client bill, along with two private
 * fields that hold a list of GlobalBillMainSC records and a single current one. Page header,
 * footer and margin bands frame every page around the main Detail band. Several DetailReportBand
 * sections each print their own list of records through their own detail, group header and group
 * footer bands, so each section walks its rows separately from the others. Named control styles
 * and a formatting rule are shared across the sections by name, and the Parameter fields carry
 * run-time values that the bands can read.
 */
namespace BelmeRa.DAL.MobileReport {
	using DevExpress.XtraReports.UI;
    using System.Collections.Generic;
    using BelmeRaAccess;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Data.Common;
    using BelmeRa.Model.Reports;

    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport {
        #region Declaration
        /// <summary>
        /// Holds a list of GlobalBillMainSC objects. As a reference-type field it stays null until
        /// something assigns it. A List keeps insertion order and accepts duplicates, so nothing
        /// here stops the same object from appearing twice or being processed twice.
        /// </summary>
        private List<GlobalBillMainSC> _GlobalBillMainSC;

        /// <summary>
        /// Holds one GlobalBillMainSC reference and keeps whatever was assigned last, or null
        /// before the first assignment. If it points at an element of the list above, both refer to
        /// the same object, so a change made through one is seen through the other.
        /// </summary>
        private GlobalBillMainSC _CurrentClient;
        #endregion

        #region Control declaration
        /// <summary>
        /// The master report's DetailBand prints once for each record of the report's own data
        /// source. When the report has no data source, DevExpress prints it once. The
        /// DetailReportBand sections below iterate their own records and do not depend on how many
        /// times this band prints.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.XRLabel xrBillMainClientId;

		/// <summary>
		/// Margin bands take up the page's top and bottom margins and print on every page, whatever
		/// records are current.
		/// </summary>
		private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
		private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
		/// <summary>
		/// A PageHeaderBand prints at the top of every page, just inside the top margin. Anything
		/// placed in it repeats on each page, and its height is taken from the printable area of
		/// every page.
		/// </summary>
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        /// <summary>
        /// This is an XRPictureBox, so it renders an image rather than text. Because it sits in the
        /// page header declaration group, a large image here enlarges the header band, and that
        /// space is reserved on every page.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPictureBox lblnLogo;
        /// <summary>
        /// An XRLine draws a line and takes no data, so it only affects layout.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLine xrLine8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        /// <summary>
        /// A PageFooterBand prints at the bottom of every page, just inside the bottom margin, no
        /// matter which section ended on that page.
        /// </summary>
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrlblRunDateHd;
        /// <summary>
        /// An XRPageInfo shows the system value chosen by its PageInfo property, such as a page
        /// number or the current date and time. It fills that value at render time and needs no
        /// data binding.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfodate;
        private DevExpress.XtraReports.UI.XRLabel xrlblRunTimeHd;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfotime;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        /// <summary>
        /// When an XRPageInfo is set to show a total page count, DevExpress fills the total only
        /// after the whole document has been built. Every page of one render therefore shows the
        /// same total.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel xrMainClbo;

        /// <summary>
        /// A DetailReportBand is a nested report with its own data member and its own bands. Its
        /// order among sibling DetailReportBands follows their Level property, not the order of
        /// these field declarations. It prints its rows one full pass at a time, apart from the
        /// master detail rows.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand BillFirstPageDetail;
        /// <summary>
        /// A DetailBand inside a DetailReportBand prints once per record of that section's data
        /// member. With two records it prints twice, and with none it prints nothing for that
        /// section.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand BillFirstPageDet;
        /// <summary>
        /// An XRTable holds XRTableRow objects, which hold XRTableCell objects, and all cells in
        /// one row share that row's height. Which row and cell belong to which table is set by the
        /// Rows and Cells collections, not by the order of these declarations.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable50;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell141;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell208;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell72;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell74;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell75;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell64;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell73;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell65;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell66;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell71;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        /// <summary>
        /// A GroupFooterBand prints after the last record of its group. With two groups of three
        /// records each, the detail band prints six times and this footer prints twice, once after
        /// each group of three.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterBillFirstPageFee;
        private DevExpress.XtraReports.UI.XRTable xrTable37;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell116;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell119;
        private DevExpress.XtraReports.UI.XRTable xrTable34;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell112;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell113;
        private DevExpress.XtraReports.UI.XRTable xrTable33;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell103;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell118;
        /// <summary>
        /// For any summary placed in this table, its Running scope decides the total. Group totals
        /// reset at each new group, while Report totals run over every record of the containing
        /// section.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTableSum;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow81;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell266;
        private DevExpress.XtraReports.UI.XRTableCell xrBillSum;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell95;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell93;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell94;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell97;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell76;
        /// <summary>
        /// A GroupHeaderBand prints before the first record of each group, where a group is a run
        /// of records with equal GroupFields values. If its GroupFields collection is empty, it
        /// prints once at the start of its section.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupFirstBillFee;
        private DevExpress.XtraReports.UI.XRTable xrTable31;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow80;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell258;
        private DevExpress.XtraReports.UI.XRTableCell xrInvno;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell114;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell115;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell101;
        private DevExpress.XtraReports.UI.XRTableCell xrFromBilldate;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrToBillDate;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell61;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell35;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell36;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell62;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell59;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell43;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell55;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell56;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell63;
        /// <summary>
        /// Paired by level with a group header in the same section. If PrintAtBottom is set on it,
        /// DevExpress pushes it to the bottom of the page it lands on, and any content placed after
        /// it starts on the following page.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterFirstBillCilentAckknowledge;
        private DevExpress.XtraReports.UI.XRTable xrTable57;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow48;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell44;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell79;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell126;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow49;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell123;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell124;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell162;
        /// <summary>
        /// A separator line that carries no data. Its position inside its band decides where it
        /// appears between the surrounding rows.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRTable xrTable44;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow128;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell240;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell242;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell244;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell245;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell246;
        private DevExpress.XtraReports.UI.XRTableCell lblFirstBillAckBillAmt1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell248;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow130;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillAckBillFrom1;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillAckBillTo1;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillAckClientId1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell252;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell253;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillAckBillAmt1;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillAckBillRs1;
        private DevExpress.XtraReports.UI.XRLabel xrlblFirstBillAckCompName;
        private DevExpress.XtraReports.UI.XRLabel xrlblFirstBillAckTo;
        /// <summary>
        /// A group footer that closes its group after the last record of that group. With one
        /// record per group it prints once per record, directly after that record.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterFirstBillClientId;
        private DevExpress.XtraReports.UI.XRTable xrTable22;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell108;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell109;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell60;
        private DevExpress.XtraReports.UI.XRTable xrTable35;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow102;
        private DevExpress.XtraReports.UI.XRTableCell xrlblBillgrtot1;
        private DevExpress.XtraReports.UI.XRTableCell xrBillsumClientId1;
        private DevExpress.XtraReports.UI.XRTable xrTable36;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow110;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillReportnote21;
        /// <summary>
        /// When a section has several group headers, their Level values decide which one groups
        /// outermost. Renaming or reordering these fields does not change the nesting.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupFirstBillCl1;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillFrom1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillTo1;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        /// <summary>
        /// A footer that reports no group fields of its own. It closes the group of the header at
        /// the same Level, so changing that header's Level moves where this footer prints.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private DevExpress.XtraReports.UI.XRLabel xrlblFirstBillLedHead;
        private DevExpress.XtraReports.UI.XRTable xrTable43;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow127;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell78;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell234;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell235;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell239;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell243;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow129;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillLedOpBal1;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillLedCurPay1;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillLedOthAdj1;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillLedCurBill1;
        private DevExpress.XtraReports.UI.XRTableCell xrFirstBillLedTotbill1;
        /// <summary>
        /// A second DetailReportBand that iterates its own data member from the first row. Its
        /// groups and totals are counted only over its own rows, not over the rows of the other
        /// sections.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand TransactAllDetail;
        private DevExpress.XtraReports.UI.DetailBand TransactAllDet;
        private DevExpress.XtraReports.UI.XRTable xrTable20;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow55;
        private DevExpress.XtraReports.UI.XRTableCell xrTranallDate1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllDesc1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllDrQty1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllCrQty1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllRate1;
        /// <summary>
        /// A group header that starts again each time its group field value changes. Records must
        /// arrive sorted by that field, or DevExpress must sort them through the group field's
        /// SortOrder. Otherwise the same value can form several separate groups.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupTransactionAllTransactionType;
        private DevExpress.XtraReports.UI.XRTable xrTable18;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow53;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllTransactionType1;
        /// <summary>
        /// For a summary cell in this footer that runs per group, the total covers only that group.
        /// With quantities 10 and 5 in one group and 7 in the next, it prints 15 and then 7.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterTransactionAllTransactionType;
        private DevExpress.XtraReports.UI.XRTable xrTable19;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow54;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell132;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell133;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllDrsum1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllCrsum1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllRateSum1;
        /// <summary>
        /// This footer pairs with the header at the same Level in the transactions section. It
        /// prints after each of that header's groups, so each group gets its own closing rows.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterTranAllIsin;
        private DevExpress.XtraReports.UI.XRTable xrTable28;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow73;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell100;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow77;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllReportnote11;
        /// <summary>
        /// If RepeatEveryPage is set on a group header, DevExpress prints it again at the top of
        /// each page that the group spans. A long group then keeps its heading on every page.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupTransactionAllIsin;
        private DevExpress.XtraReports.UI.XRTable xrTable17;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow52;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell117;
        private DevExpress.XtraReports.UI.XRTableCell xrTranAllIsin1;
        /// <summary>
        /// Two group headers are declared here, one after the other. Their Level values, not this
        /// order, decide which wraps the other. A header with no group fields prints once before
        /// all rows of the section.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupTransactionAllClientId1;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell29;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupTransactionAllClientId3;
        private DevExpress.XtraReports.UI.XRTable xrTable16;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow51;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell127;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell128;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell130;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell131;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell129;
        /// <summary>
        /// The holdings section is another DetailReportBand with its own data member. Its detail
        /// band prints once per holding row, and its groups and footers count only those rows.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand HoldingDetail;
        private DevExpress.XtraReports.UI.DetailBand HoldingDet;
        private DevExpress.XtraReports.UI.XRTable xrTable25;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow69;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldcIsincode1;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldcIsinname1;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldcSettlementId1;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldnHoldingQty1;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldnHoldingRate1;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldnMarketValue1;
        /// <summary>
        /// A group footer whose placement in the holdings section depends on the Level of its
        /// paired header. It prints after each group of that header.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterHoldingClientId;
        private DevExpress.XtraReports.UI.XRTable xrTable27;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow65;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell99;
        private DevExpress.XtraReports.UI.XRTableCell lblMrkdate;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell322;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow66;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell324;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow71;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell325;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow72;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldReportnote1;
        /// <summary>
        /// When two group footers exist in one section, the inner group's footer prints before the
        /// outer group's footer. At the end of the data, both print, innermost first.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupHoldingTotal;
        private DevExpress.XtraReports.UI.XRTable xrTable23;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow67;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell136;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell166;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell168;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell167;
        /// <summary>
        /// One of two holdings group headers. If either has no group fields, it prints a single
        /// time as a header over the whole holdings list.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHoldingClientId1;
        private DevExpress.XtraReports.UI.XRTable xrTable21;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow57;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldHd2;
        /// <summary>
        /// A group header declared after its sibling. The order of the declarations does not change
        /// the order in which the bands print.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHoldingClientId3;
        private DevExpress.XtraReports.UI.XRTable xrTable48;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow137;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell327;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell328;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell329;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell330;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell331;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell332;
        /// <summary>
        /// Closes a holdings group. For summaries set to the Report scope, the total covers every
        /// holdings row, not just the last group.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterHolding;
        private DevExpress.XtraReports.UI.XRTable xrTable26;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow70;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldlblcHoldingGrHead1;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldnHoldingGrQtyTotal1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell137;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldnHoldingGrValTotal1;
        /// <summary>
        /// A group header in the holdings section. Its Level decides whether it prints before or
        /// inside the other holdings headers.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.XRTable xrTable24;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow68;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell326;
        private DevExpress.XtraReports.UI.XRTableCell xrlblHoldOpbalHead1;
        /// <summary>
        /// The financial statement section is a further DetailReportBand that walks its own rows.
        /// Its group bands frame those rows, separately from the other sections.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand FinanceStDetail;
        private DevExpress.XtraReports.UI.DetailBand FinanceStDet;
        private DevExpress.XtraReports.UI.XRTable xrTable12;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow38;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStDate1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStMode1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStVoucher1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStCheque1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStNarr1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStDrAmt1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStCrAmt1;
        /// <summary>
        /// One of the cells printed for each financial statement row. Its value is set by its own
        /// text or expression, and it does not reuse the values of neighbouring cells.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrFinalCrDr;
        /// <summary>
        /// A group header in the financial statement section. It prints at each change of its group
        /// fields, or once if it has none.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupFinanceStClientId;
        private DevExpress.XtraReports.UI.XRLabel xrlblFinance2;
        /// <summary>
        /// A group footer in the financial statement section. It prints after each group closes, so
        /// anything in it follows the last row of that group.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRTable xrTable54;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow34;
        private DevExpress.XtraReports.UI.XRTableCell txtCarryForward;
        private DevExpress.XtraReports.UI.XRTableCell TxtDr;
        private DevExpress.XtraReports.UI.XRTableCell TxtCr;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell80;
        private DevExpress.XtraReports.UI.XRTable xrTable13;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow39;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell81;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStSumDrAmt1;
        private DevExpress.XtraReports.UI.XRTableCell xrFinanceStSumCrAmt1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell77;
        private DevExpress.XtraReports.UI.XRLabel xrlblFinanceStfoot;
        /// <summary>
        /// A second financial statement header. Its Level relative to the first decides the
        /// nesting.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupFinanceStClientId1;
        private DevExpress.XtraReports.UI.XRTable xrTable9;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell53;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell54;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell58;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell57;
        /// <summary>
        /// Another group header in the financial statement section. If all three headers group by
        /// the same field, they print together at each change of that field.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupFinanceStClientId3;
        private DevExpress.XtraReports.UI.XRTable xrTable11;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow37;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell83;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell84;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell86;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell87;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell88;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell89;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell90;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell85;
        /// <summary>
        /// The bill summary section is another DetailReportBand that iterates its own rows, so its
        /// totals cover only those rows.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand BillSummaryDetail;
        private DevExpress.XtraReports.UI.DetailBand BillSummaryDet;
        private DevExpress.XtraReports.UI.XRTable xrTable7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow23;
        private DevExpress.XtraReports.UI.XRTableCell xrBillSummaryBillNumber1;
        private DevExpress.XtraReports.UI.XRTableCell xrBillSummaryBillDate1;
        private DevExpress.XtraReports.UI.XRTableCell xrBillSummaryTrandtFrom1;
        private DevExpress.XtraReports.UI.XRTableCell xrBillSummaryTranDtTo1;
        private DevExpress.XtraReports.UI.XRTableCell xrBillSummaryBillAmt1;
        /// <summary>
        /// A group header in the bill summary section. It prints once per group, or once in all if
        /// it has no group fields.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupBillSummary;
        private DevExpress.XtraReports.UI.XRTable xrTable6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell46;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell50;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        /// <summary>
        /// Closes a bill summary group. A sum here set to the Group scope restarts for each group,
        /// so the figure it shows comes from that group's rows alone.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterBillSummary;
        private DevExpress.XtraReports.UI.XRTable xrTable8;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow24;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell51;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        private DevExpress.XtraReports.UI.XRTableCell xrBillSummaryBillAmtSum1;
        /// <summary>
        /// A second bill summary header. Its Level, not its name or place in this list, orders it
        /// against the first.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupBillsummary1;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        /// <summary>
        /// The transaction-only section is a DetailReportBand separate from the all-transactions
        /// section. The two iterate their own data members, so their counts and totals need not
        /// match.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand TransactOnlyDetail;
        private DevExpress.XtraReports.UI.DetailBand TranOnlyDet;
        private DevExpress.XtraReports.UI.XRTable xrTable39;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow118;
        private DevExpress.XtraReports.UI.XRTableCell xrTranOnlyDate1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranOnlySecurity1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranOnlyIsin1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranInlyChgName1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranOnlyBS1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranOnlyQty1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranOnlyValue1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranOnlychg1;
        /// <summary>
        /// A group header holding two labels. It prints at each change of its group field value, so
        /// unsorted rows split one value into several groups.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupTranOnlyIsin;
        private DevExpress.XtraReports.UI.XRLabel xrTranOnlyIsincodeDisp;
        private DevExpress.XtraReports.UI.XRLabel xrTranOnlyIsinname;
        /// <summary>
        /// Two group footers are declared side by side. Which one prints first after a group ends
        /// follows the Level of their paired headers. The inner group's footer comes first.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterTranOnly;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterTranOnlyClient;
        private DevExpress.XtraReports.UI.XRTable xrTable41;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow120;
        private DevExpress.XtraReports.UI.XRTableCell xrlblTranOnlyTotalfee1;
        private DevExpress.XtraReports.UI.XRTableCell xrTranOnlyTotSum1;
        /// <summary>
        /// A group header in the transaction-only section. With empty GroupFields it prints once at
        /// the start of that section.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupTranOnlyClientId1;
        private DevExpress.XtraReports.UI.XRTable xrTable38;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow113;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell215;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell216;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        /// <summary>
        /// Another transaction-only header. Its Level places it relative to the other headers of
        /// this section.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupTranOnlyClientId3;
        private DevExpress.XtraReports.UI.XRTable xrTable40;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow119;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell226;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell227;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell229;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell228;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell230;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell231;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell232;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell233;
        /// <summary>
        /// The ledger section is a DetailReportBand with its own rows and several group headers.
        /// Those headers print at group changes or, with no group fields, once before the ledger
        /// rows.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand LedgerDetail;
        private DevExpress.XtraReports.UI.DetailBand LedgerDet;
        private DevExpress.XtraReports.UI.XRTable xrTable55;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell82;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell91;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell92;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell96;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow35;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell238;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell241;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell317;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell319;
        /// <summary>
        /// A ledger group header that holds only a label. It adds text only when its group starts.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupLedgerHeader1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        /// <summary>
        /// A ledger header with tables and a label. Its height takes space at each group start, so
        /// any change to its contents shifts the rows that follow it.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader4;
        private DevExpress.XtraReports.UI.XRTable xrTable5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTable xrTable30;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow87;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        /// <summary>
        /// One of the ledger headers. Its Level orders it against the other ledger headers,
        /// whatever the order of these fields.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader5;
        private DevExpress.XtraReports.UI.XRTable xrTable32;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;

        /// <summary>
        /// These rows and cells are declared as a run, but the Rows and Cells collections decide
        /// which table and row each belongs to. Moving a declaration here does not move a control
        /// on the page.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell172;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow74;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell173;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell177;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell182;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell183;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow76;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell184;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell185;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell186;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell187;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow78;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell188;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell189;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell190;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell191;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow79;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell192;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell193;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell194;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell195;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow90;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell196;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell197;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell198;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell199;
        /// <summary>
        /// A ledger group header. Each header with its own group fields adds one more nesting level
        /// to the ledger rows.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader6;
        private DevExpress.XtraReports.UI.XRTable xrTable29;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow75;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        /// <summary>
        /// Another ledger header. Its Level decides whether it prints before or within the
        /// neighbouring headers.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader7;
        private DevExpress.XtraReports.UI.XRTable xrTable14;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell104;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell105;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell106;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell107;
        /// <summary>
        /// grpGstCl is a GroupHeaderBand. Its printing follows the same group-field and Level rules
        /// as the other headers in its section.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand grpGstCl;
        private DevExpress.XtraReports.UI.XRTable xrTable15;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell67;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell68;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell69;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell70;
        /// <summary>
        /// GrpGstService is a GroupHeaderBand with a label and a table. It prints at each start of
        /// its group, and once in all if it has no group fields.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GrpGstService;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRTable xrTable10;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell98;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell102;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell110;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell111;
        /// <summary>
        /// A group header whose only control is a line. It draws that line each time its group
        /// starts.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader8;
        private DevExpress.XtraReports.UI.XRLine xrLine4;
        /// <summary>
        /// A FormattingRule applies its formatting only to controls whose FormattingRules
        /// collection lists it. It then applies that formatting only while its Condition holds for
        /// the current record.
        /// </summary>
        private DevExpress.XtraReports.UI.FormattingRule formattingRule1;
        /// <summary>
        /// XRControlStyle objects are referenced from controls by name through StyleName,
        /// OddStyleName or EvenStyleName. Renaming a style's Name without updating those references
        /// leaves the controls without that styling.
        /// </summary>
        private DevExpress.XtraReports.UI.XRControlStyle DescriptionDetails;
        private DevExpress.XtraReports.UI.XRControlStyle DescriptionHeader;
        /// <summary>
        /// When a control names one style as its odd style and another as its even style, the two
        /// alternate row by row. With four rows, two get one style and two get the other.
        /// </summary>
        private DevExpress.XtraReports.UI.XRControlStyle AlternetRow;
        private DevExpress.XtraReports.UI.XRControlStyle EvenRow;
        private DevExpress.XtraReports.UI.XRControlStyle FooterStyle;
        private DevExpress.XtraReports.UI.XRControlStyle HeaderStyle;
        private DevExpress.XtraReports.UI.XRControlStyle GroupHeader;
        private DevExpress.XtraReports.UI.XRControlStyle GroupHeader2;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle2;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle3;
        /// <summary>
        /// Each Parameter holds a value that report expressions reach through the parameter's Name
        /// property. That Name can differ from the field name, so renaming a field does not change
        /// how expressions find the parameter.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter pbRundate;
        private DevExpress.XtraReports.Parameters.Parameter p_bRuntime;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyName;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr1;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr2;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr3;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyCitystatepin;
        private DevExpress.XtraReports.Parameters.Parameter p_cCompanytelphone;
        private DevExpress.XtraReports.Parameters.Parameter p_cCompanyfax;
        private DevExpress.XtraReports.Parameters.Parameter p_bAccountInfo;
        private DevExpress.XtraReports.Parameters.Parameter p_bTranOnlyChg;
        private DevExpress.XtraReports.Parameters.Parameter p_bAcknowledge;
        private DevExpress.XtraReports.Parameters.Parameter p_bAllTran;
        private DevExpress.XtraReports.Parameters.Parameter p_bHoldingwithouvalue;
        private DevExpress.XtraReports.Parameters.Parameter p_cSortOrder;
        private DevExpress.XtraReports.Parameters.Parameter p_cCompanyfoot;
        /// <summary>
        /// When a parameter is visible and RequestParameters is on, the preview asks the user for a
        /// value before rendering. Otherwise, the value assigned in code or the parameter's default
        /// is used.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter p_bZeroBill;
        private DevExpress.XtraReports.Parameters.Parameter p_bPrintAllAC;
        private DevExpress.XtraReports.Parameters.Parameter p_cRoundoff;
        private DevExpress.XtraReports.Parameters.Parameter p_bClientList;
        private DevExpress.XtraReports.Parameters.Parameter p_bDebitBal;
        private DevExpress.XtraReports.Parameters.Parameter pcStRegNo;
        private DevExpress.XtraReports.Parameters.Parameter pcStRegDate;
        private DevExpress.XtraReports.Parameters.Parameter pcItPan;
        private DevExpress.XtraReports.Parameters.Parameter p_bHoldWithvalue;
        private DevExpress.XtraReports.Parameters.Parameter p_bFinancialSt;
        private DevExpress.XtraReports.Parameters.Parameter p_bBillSummary;
        /// <summary>
        /// A document that has already been built keeps the parameter values it was built with.
        /// Changing these values has no effect on it until the document is created again.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter p_cBillFromdate;
        private DevExpress.XtraReports.Parameters.Parameter p_cBillTodate;
        private DevExpress.XtraReports.Parameters.Parameter p_cStartTransactiondate;
        private DevExpress.XtraReports.Parameters.Parameter p_cEndTransactiondate;
        private DevExpress.XtraReports.Parameters.Parameter p_cPrintDueDate;
        private DevExpress.XtraReports.Parameters.Parameter p_cDispBranchName;
        private DevExpress.XtraReports.Parameters.Parameter p_cDispFamilyName;
        private DevExpress.XtraReports.Parameters.Parameter p_bOmitBoAddr;
        private DevExpress.XtraReports.Parameters.Parameter p_bFinanForHoldTran;
        private DevExpress.XtraReports.Parameters.Parameter p_bPreprinted;
        private DevExpress.XtraReports.Parameters.Parameter p_nReportTop;
        private DevExpress.XtraReports.Parameters.Parameter p_bPageEject;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanytelfaxmail;
        /// <summary>
        /// Parameters of a string type hold text as given. Anything read from them is used exactly
        /// as set, with no conversion by the Parameter itself.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter FileName;
        private DevExpress.XtraReports.Parameters.Parameter BillNotesFilename;
        private DevExpress.XtraReports.Parameters.Parameter HoldingNotes;
        private DevExpress.XtraReports.Parameters.Parameter TransactionNotes;
        private DevExpress.XtraReports.Parameters.Parameter DualPrinting;
        private DevExpress.XtraReports.Parameters.Parameter ReportPDFPasswordType;
        private DevExpress.XtraReports.Parameters.Parameter p_bAbmlFormat;
        /// <summary>
        /// A Parameter can hold one value or, when it allows multiple values, a collection. Any
        /// code that reads its Value must match the type and multiplicity the parameter is set up
        /// with.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter QueryParameters;
        private DevExpress.XtraReports.Parameters.Parameter FilePath;
        /// <summary>
        /// The last parameter declared. Like the others, it is reached in expressions by its Name
        /// property, not by this field name.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter pnserviceaccode;

        #endregion
    }
}
