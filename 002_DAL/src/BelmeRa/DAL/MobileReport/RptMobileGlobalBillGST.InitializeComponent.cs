/*
 * Builds the bill's printed layout in code: it creates the bands, tables, styles and parameters,
 * and binds the footer and hidden detail labels to cclientboid and the header label to the
 * company-name parameter.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using TelraVio;
using DevExpress.XtraReports.Parameters;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.DAL.MobileReport;

namespace BelmeRa.DAL.MobileReport
{
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Every control is created before any property is set, because the BeginInit calls and the
        /// band setup below refer to them. The remaining setup is done by the
        /// InitializeComponentPart methods, which are called in order at the end.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrBillMainClientId = new DevExpress.XtraReports.UI.XRLabel();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            lblnLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            xrLine8 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            pcCompanyName = new DevExpress.XtraReports.Parameters.Parameter();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrlblRunDateHd = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfodate = new DevExpress.XtraReports.UI.XRPageInfo();
            xrlblRunTimeHd = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfotime = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrMainClbo = new DevExpress.XtraReports.UI.XRLabel();
            BillFirstPageDetail = new DevExpress.XtraReports.UI.DetailReportBand();
            BillFirstPageDet = new DevExpress.XtraReports.UI.DetailBand();
            xrTable50 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow11 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell141 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell208 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell72 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell74 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell75 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell64 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell73 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell65 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell66 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell71 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell23 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooterBillFirstPageFee = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable37 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow17 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell116 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell119 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable34 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell112 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell113 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable33 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell103 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell118 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableSum = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow81 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell266 = new DevExpress.XtraReports.UI.XRTableCell();
            xrBillSum = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell95 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell93 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell94 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell97 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell76 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFirstBillFee = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable31 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow80 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell258 = new DevExpress.XtraReports.UI.XRTableCell();
            xrInvno = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell114 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell115 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell101 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFromBilldate = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell20 = new DevExpress.XtraReports.UI.XRTableCell();
            xrToBillDate = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell61 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell27 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell34 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell35 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell36 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell18 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell37 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell62 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell59 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell42 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell38 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell43 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell39 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell55 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell40 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell56 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell41 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell63 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooterFirstBillCilentAckknowledge = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable57 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow48 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell44 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell45 = new DevExpress.XtraReports.UI.XRTableCell();
            pcItPan = new DevExpress.XtraReports.Parameters.Parameter();
            xrTableCell79 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell126 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow49 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell123 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell124 = new DevExpress.XtraReports.UI.XRTableCell();
            pcStRegDate = new DevExpress.XtraReports.Parameters.Parameter();
            xrTableCell162 = new DevExpress.XtraReports.UI.XRTableCell();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            xrTable44 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow128 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell240 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell242 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell244 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell245 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell246 = new DevExpress.XtraReports.UI.XRTableCell();
            lblFirstBillAckBillAmt1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell248 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow130 = new DevExpress.XtraReports.UI.XRTableRow();
            xrFirstBillAckBillFrom1 = new DevExpress.XtraReports.UI.XRTableCell();
            p_cStartTransactiondate = new DevExpress.XtraReports.Parameters.Parameter();
            xrFirstBillAckBillTo1 = new DevExpress.XtraReports.UI.XRTableCell();
            p_cEndTransactiondate = new DevExpress.XtraReports.Parameters.Parameter();
            xrFirstBillAckClientId1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell252 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell253 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFirstBillAckBillAmt1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFirstBillAckBillRs1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrlblFirstBillAckCompName = new DevExpress.XtraReports.UI.XRLabel();
            xrlblFirstBillAckTo = new DevExpress.XtraReports.UI.XRLabel();
            GroupFooterFirstBillClientId = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable22 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow15 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell108 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell109 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell60 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable35 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow102 = new DevExpress.XtraReports.UI.XRTableRow();
            xrlblBillgrtot1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrBillsumClientId1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable36 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow110 = new DevExpress.XtraReports.UI.XRTableRow();
            xrFirstBillReportnote21 = new DevExpress.XtraReports.UI.XRTableCell();
            BillNotesFilename = new DevExpress.XtraReports.Parameters.Parameter();
            GroupFirstBillCl1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFirstBillFrom1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFirstBillTo1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooter2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrlblFirstBillLedHead = new DevExpress.XtraReports.UI.XRLabel();
            xrTable43 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow127 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell78 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell234 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell235 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell239 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell243 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow129 = new DevExpress.XtraReports.UI.XRTableRow();
            xrFirstBillLedOpBal1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFirstBillLedCurPay1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFirstBillLedOthAdj1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFirstBillLedCurBill1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFirstBillLedTotbill1 = new DevExpress.XtraReports.UI.XRTableCell();
            TransactAllDetail = new DevExpress.XtraReports.UI.DetailReportBand();
            TransactAllDet = new DevExpress.XtraReports.UI.DetailBand();
            xrTable20 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow55 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTranallDate1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranAllDesc1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranAllDrQty1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranAllCrQty1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranAllRate1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupTransactionAllTransactionType = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable18 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow53 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTranAllTransactionType1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooterTransactionAllTransactionType = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable19 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow54 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell132 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell133 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranAllDrsum1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranAllCrsum1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranAllRateSum1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooterTranAllIsin = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable28 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow73 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell100 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow77 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTranAllReportnote11 = new DevExpress.XtraReports.UI.XRTableCell();
            TransactionNotes = new DevExpress.XtraReports.Parameters.Parameter();
            GroupTransactionAllIsin = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable17 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow52 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell117 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranAllIsin1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupTransactionAllClientId1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell26 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell28 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell29 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell30 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell31 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupTransactionAllClientId3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable16 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow51 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell127 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell128 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell130 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell131 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell129 = new DevExpress.XtraReports.UI.XRTableCell();
            HoldingDetail = new DevExpress.XtraReports.UI.DetailReportBand();
            HoldingDet = new DevExpress.XtraReports.UI.DetailBand();
            xrTable25 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow69 = new DevExpress.XtraReports.UI.XRTableRow();
            xrHoldcIsincode1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrHoldcIsinname1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrHoldcSettlementId1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrHoldnHoldingQty1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrHoldnHoldingRate1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrHoldnMarketValue1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooterHoldingClientId = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable27 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow65 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell99 = new DevExpress.XtraReports.UI.XRTableCell();
            lblMrkdate = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell322 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow66 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell324 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow71 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell325 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow72 = new DevExpress.XtraReports.UI.XRTableRow();
            xrHoldReportnote1 = new DevExpress.XtraReports.UI.XRTableCell();
            HoldingNotes = new DevExpress.XtraReports.Parameters.Parameter();
            GroupHoldingTotal = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable23 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow67 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell136 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell166 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell168 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell167 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHoldingClientId1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable21 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow57 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell24 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell25 = new DevExpress.XtraReports.UI.XRTableCell();
            xrHoldHd2 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHoldingClientId3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable48 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow137 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell327 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell328 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell329 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell330 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell331 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell332 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooterHolding = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable26 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow70 = new DevExpress.XtraReports.UI.XRTableRow();
            xrHoldlblcHoldingGrHead1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrHoldnHoldingGrQtyTotal1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell137 = new DevExpress.XtraReports.UI.XRTableCell();
            xrHoldnHoldingGrValTotal1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable24 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow68 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell326 = new DevExpress.XtraReports.UI.XRTableCell();
            xrlblHoldOpbalHead1 = new DevExpress.XtraReports.UI.XRTableCell();
            FinanceStDetail = new DevExpress.XtraReports.UI.DetailReportBand();
            FinanceStDet = new DevExpress.XtraReports.UI.DetailBand();
            xrTable12 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow38 = new DevExpress.XtraReports.UI.XRTableRow();
            xrFinanceStDate1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFinanceStMode1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFinanceStVoucher1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFinanceStCheque1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFinanceStNarr1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFinanceStDrAmt1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFinanceStCrAmt1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFinalCrDr = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFinanceStClientId = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrlblFinance2 = new DevExpress.XtraReports.UI.XRLabel();
            GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            xrTable54 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow34 = new DevExpress.XtraReports.UI.XRTableRow();
            txtCarryForward = new DevExpress.XtraReports.UI.XRTableCell();
            TxtDr = new DevExpress.XtraReports.UI.XRTableCell();
            TxtCr = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell80 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable13 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow39 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell81 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFinanceStSumDrAmt1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrFinanceStSumCrAmt1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell77 = new DevExpress.XtraReports.UI.XRTableCell();
            xrlblFinanceStfoot = new DevExpress.XtraReports.UI.XRLabel();
            GroupFinanceStClientId1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable9 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow25 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell53 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell54 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell58 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell57 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFinanceStClientId3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable11 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow37 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell83 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell84 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell86 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell87 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell88 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell89 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell90 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell85 = new DevExpress.XtraReports.UI.XRTableCell();
            BillSummaryDetail = new DevExpress.XtraReports.UI.DetailReportBand();
            BillSummaryDet = new DevExpress.XtraReports.UI.DetailBand();
            xrTable7 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow23 = new DevExpress.XtraReports.UI.XRTableRow();
            xrBillSummaryBillNumber1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrBillSummaryBillDate1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrBillSummaryTrandtFrom1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrBillSummaryTranDtTo1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrBillSummaryBillAmt1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupBillSummary = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable6 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow22 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell46 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell49 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell50 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell47 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell48 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooterBillSummary = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable8 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow24 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell51 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            xrBillSummaryBillAmtSum1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupBillsummary1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell32 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell33 = new DevExpress.XtraReports.UI.XRTableCell();
            TransactOnlyDetail = new DevExpress.XtraReports.UI.DetailReportBand();
            TranOnlyDet = new DevExpress.XtraReports.UI.DetailBand();
            xrTable39 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow118 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTranOnlyDate1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranOnlySecurity1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranOnlyIsin1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranInlyChgName1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranOnlyBS1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranOnlyQty1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranOnlyValue1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranOnlychg1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupTranOnlyIsin = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTranOnlyIsincodeDisp = new DevExpress.XtraReports.UI.XRLabel();
            xrTranOnlyIsinname = new DevExpress.XtraReports.UI.XRLabel();
            GroupFooterTranOnly = new DevExpress.XtraReports.UI.GroupFooterBand();
            GroupFooterTranOnlyClient = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrTable41 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow120 = new DevExpress.XtraReports.UI.XRTableRow();
            xrlblTranOnlyTotalfee1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTranOnlyTotSum1 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupTranOnlyClientId1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable38 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow113 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell215 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell216 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupTranOnlyClientId3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable40 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow119 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell226 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell227 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell229 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell228 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell230 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell231 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell232 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell233 = new DevExpress.XtraReports.UI.XRTableCell();
            LedgerDetail = new DevExpress.XtraReports.UI.DetailReportBand();
            LedgerDet = new DevExpress.XtraReports.UI.DetailBand();
            xrTable55 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow26 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell82 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell91 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell92 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell96 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow35 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell238 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell241 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell317 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell319 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupLedgerHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            GroupHeader4 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable5 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable30 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow87 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell19 = new DevExpress.XtraReports.UI.XRTableCell();
            pcCompanytelfaxmail = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            GroupHeader5 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable32 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell22 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell172 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow74 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell173 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell177 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell182 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell183 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow76 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell184 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell185 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell186 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell187 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow78 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell188 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell189 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell190 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell191 = new DevExpress.XtraReports.UI.XRTableCell();
            p_cPrintDueDate = new DevExpress.XtraReports.Parameters.Parameter();
            xrTableRow79 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell192 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell193 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell194 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell195 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow90 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell196 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell197 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell198 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell199 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader6 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable29 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow75 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell21 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader7 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable14 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow14 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell104 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell105 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell106 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell107 = new DevExpress.XtraReports.UI.XRTableCell();
            grpGstCl = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrTable15 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell67 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell68 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell69 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell70 = new DevExpress.XtraReports.UI.XRTableCell();
            GrpGstService = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow12 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell98 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell102 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow16 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell110 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell111 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader8 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            DescriptionDetails = new DevExpress.XtraReports.UI.XRControlStyle();
            DescriptionHeader = new DevExpress.XtraReports.UI.XRControlStyle();
            AlternetRow = new DevExpress.XtraReports.UI.XRControlStyle();
            EvenRow = new DevExpress.XtraReports.UI.XRControlStyle();
            FooterStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            HeaderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            GroupHeader = new DevExpress.XtraReports.UI.XRControlStyle();
            GroupHeader2 = new DevExpress.XtraReports.UI.XRControlStyle();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            xrControlStyle2 = new DevExpress.XtraReports.UI.XRControlStyle();
            xrControlStyle3 = new DevExpress.XtraReports.UI.XRControlStyle();
            pbRundate = new DevExpress.XtraReports.Parameters.Parameter();
            p_bRuntime = new DevExpress.XtraReports.Parameters.Parameter();
            pcCompanyAddr1 = new DevExpress.XtraReports.Parameters.Parameter();
            pcCompanyAddr2 = new DevExpress.XtraReports.Parameters.Parameter();
            pcCompanyAddr3 = new DevExpress.XtraReports.Parameters.Parameter();
            pcCompanyCitystatepin = new DevExpress.XtraReports.Parameters.Parameter();
            p_cCompanytelphone = new DevExpress.XtraReports.Parameters.Parameter();
            p_cCompanyfax = new DevExpress.XtraReports.Parameters.Parameter();
            p_bAccountInfo = new DevExpress.XtraReports.Parameters.Parameter();
            p_bTranOnlyChg = new DevExpress.XtraReports.Parameters.Parameter();
            p_bAcknowledge = new DevExpress.XtraReports.Parameters.Parameter();
            p_bAllTran = new DevExpress.XtraReports.Parameters.Parameter();
            p_bHoldingwithouvalue = new DevExpress.XtraReports.Parameters.Parameter();
            p_cSortOrder = new DevExpress.XtraReports.Parameters.Parameter();
            p_cCompanyfoot = new DevExpress.XtraReports.Parameters.Parameter();
            p_bZeroBill = new DevExpress.XtraReports.Parameters.Parameter();
            p_bPrintAllAC = new DevExpress.XtraReports.Parameters.Parameter();
            p_cRoundoff = new DevExpress.XtraReports.Parameters.Parameter();
            p_bClientList = new DevExpress.XtraReports.Parameters.Parameter();
            p_bDebitBal = new DevExpress.XtraReports.Parameters.Parameter();
            pcStRegNo = new DevExpress.XtraReports.Parameters.Parameter();
            p_bHoldWithvalue = new DevExpress.XtraReports.Parameters.Parameter();
            p_bFinancialSt = new DevExpress.XtraReports.Parameters.Parameter();
            p_bBillSummary = new DevExpress.XtraReports.Parameters.Parameter();
            p_cBillFromdate = new DevExpress.XtraReports.Parameters.Parameter();
            p_cBillTodate = new DevExpress.XtraReports.Parameters.Parameter();
            p_cDispBranchName = new DevExpress.XtraReports.Parameters.Parameter();
            p_cDispFamilyName = new DevExpress.XtraReports.Parameters.Parameter();
            p_bOmitBoAddr = new DevExpress.XtraReports.Parameters.Parameter();
            p_bFinanForHoldTran = new DevExpress.XtraReports.Parameters.Parameter();
            p_bPreprinted = new DevExpress.XtraReports.Parameters.Parameter();
            p_nReportTop = new DevExpress.XtraReports.Parameters.Parameter();
            p_bPageEject = new DevExpress.XtraReports.Parameters.Parameter();
            FileName = new DevExpress.XtraReports.Parameters.Parameter();
            DualPrinting = new DevExpress.XtraReports.Parameters.Parameter();
            ReportPDFPasswordType = new DevExpress.XtraReports.Parameters.Parameter();
            p_bAbmlFormat = new DevExpress.XtraReports.Parameters.Parameter();
            QueryParameters = new DevExpress.XtraReports.Parameters.Parameter();
            FilePath = new DevExpress.XtraReports.Parameters.Parameter();
            pnserviceaccode = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable57)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable54)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable55)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrBillMainClientId});
            this.Detail.Expanded = false;
            this.Detail.HeightF = 8.33333F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrBillMainClientId
            // 
            this.xrBillMainClientId.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientboid")});
            this.xrBillMainClientId.LocationFloat = new DevExpress.Utils.PointFloat(13.33338F, 0F);
            this.xrBillMainClientId.Name = "xrBillMainClientId";
            this.xrBillMainClientId.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrBillMainClientId.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrBillMainClientId.SizeF = new System.Drawing.SizeF(56.66661F, 8.33333F);
            this.xrBillMainClientId.Visible = false;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 16F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblnLogo,
            this.xrLine8,
            this.xrLabel7});
            this.PageHeader.HeightF = 71.00004F;
            this.PageHeader.Name = "PageHeader";
            // 
            // lblnLogo
            // 
            this.lblnLogo.LocationFloat = new DevExpress.Utils.PointFloat(732.262F, 9.041687F);
            this.lblnLogo.Name = "lblnLogo";
            this.lblnLogo.SizeF = new System.Drawing.SizeF(71.07452F, 50F);
            this.lblnLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // xrLine8
            // 
            this.xrLine8.ForeColor = System.Drawing.Color.FromArgb(((byte)(169)), ((byte)(169)), ((byte)(169)));
            this.xrLine8.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 59.04169F);
            this.xrLine8.Name = "xrLine8";
            this.xrLine8.SizeF = new System.Drawing.SizeF(801.5718F, 10.91668F);
            this.xrLine8.StylePriority.UseForeColor = false;
            // 
            // xrLabel7
            // 
            this.xrLabel7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.pcCompanyName, "Text", "")});
            this.xrLabel7.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel7.ForeColor = System.Drawing.Color.FromArgb(((byte)(85)), ((byte)(101)), ((byte)(138)));
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(1.999998F, 39.04169F);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new System.Drawing.SizeF(725.332F, 20F);
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UseForeColor = false;
            this.xrLabel7.Text = "xrLabel7";
            // 
            // pcCompanyName
            // 
            this.pcCompanyName.Name = "pcCompanyName";
            this.pcCompanyName.ValueInfo = "ABC";
            this.pcCompanyName.Visible = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel11,
            this.xrlblRunDateHd,
            this.xrPageInfodate,
            this.xrlblRunTimeHd,
            this.xrPageInfotime,
            this.xrLabel1,
            this.xrPageInfo1,
            this.xrMainClbo});
            this.PageFooter.Expanded = false;
            this.PageFooter.HeightF = 27.91665F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrLabel11
            // 
            this.xrLabel11.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(387.7253F, 1.049042E-05F);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new System.Drawing.SizeF(72.55472F, 13.33332F);
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = "ClientBoid-";
            this.xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrlblRunDateHd
            // 
            this.xrlblRunDateHd.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrlblRunDateHd.LocationFloat = new DevExpress.Utils.PointFloat(6.690001F, 0F);
            this.xrlblRunDateHd.Name = "xrlblRunDateHd";
            this.xrlblRunDateHd.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblRunDateHd.SizeF = new System.Drawing.SizeF(60F, 13.33333F);
            this.xrlblRunDateHd.StylePriority.UseFont = false;
            this.xrlblRunDateHd.Text = "Run Date";
            // 
            // xrPageInfodate
            // 
            this.xrPageInfodate.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrPageInfodate.LocationFloat = new DevExpress.Utils.PointFloat(67.9608F, 0F);
            this.xrPageInfodate.Name = "xrPageInfodate";
            this.xrPageInfodate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfodate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfodate.SizeF = new System.Drawing.SizeF(71.66667F, 13.33333F);
            this.xrPageInfodate.StylePriority.UseFont = false;
            this.xrPageInfodate.TextFormatString = "{0:dd/MM/yyyy}";
            // 
            // xrlblRunTimeHd
            // 
            this.xrlblRunTimeHd.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrlblRunTimeHd.LocationFloat = new DevExpress.Utils.PointFloat(214.6866F, 0F);
            this.xrlblRunTimeHd.Name = "xrlblRunTimeHd";
            this.xrlblRunTimeHd.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblRunTimeHd.SizeF = new System.Drawing.SizeF(60F, 13.33333F);
            this.xrlblRunTimeHd.StylePriority.UseFont = false;
            this.xrlblRunTimeHd.Text = "Run Time";
            // 
            // xrPageInfotime
            // 
            this.xrPageInfotime.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrPageInfotime.LocationFloat = new DevExpress.Utils.PointFloat(276.3532F, 0F);
            this.xrPageInfotime.Name = "xrPageInfotime";
            this.xrPageInfotime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfotime.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfotime.SizeF = new System.Drawing.SizeF(57.5F, 13.33333F);
            this.xrPageInfotime.StylePriority.UseFont = false;
            this.xrPageInfotime.TextFormatString = "{0:HH:mm:ss}";
            // 
            // xrLabel1
            // 
            this.xrLabel1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(669.0985F, 0F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(66.66663F, 13.33333F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.Text = "Page No";
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(735.7651F, 0F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(66.66656F, 13.33333F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            // 
            // xrMainClbo
            // 
            this.xrMainClbo.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "cclientboid")});
            this.xrMainClbo.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7.8F);
            this.xrMainClbo.LocationFloat = new DevExpress.Utils.PointFloat(460.28F, 0F);
            this.xrMainClbo.Name = "xrMainClbo";
            this.xrMainClbo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrMainClbo.SizeF = new System.Drawing.SizeF(119.6047F, 13.33333F);
            this.xrMainClbo.StylePriority.UseFont = false;
            this.xrMainClbo.Text = " ";
            // 
            // BillFirstPageDetail
            // 
            this.BillFirstPageDetail.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.BillFirstPageDet,
            this.GroupFooterBillFirstPageFee,
            this.GroupFirstBillFee,
            this.GroupFooterFirstBillCilentAckknowledge,
            this.GroupFooterFirstBillClientId,
            this.GroupFirstBillCl1,
            this.GroupFooter2});
            this.BillFirstPageDetail.Level = 1;
            this.BillFirstPageDetail.Name = "BillFirstPageDetail";
            this.BillFirstPageDetail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.BillFirstPageDetail.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // BillFirstPageDet
            // 
            this.BillFirstPageDet.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable50});
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();
            InitializeComponentPart8();
        }
    }
}
