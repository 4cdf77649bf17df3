/*
 * Checks the exception-holding report. Three queries are answered: parameter flags, the holding
 * query and the report notes for code 1. The result list goes in the first slot of the reply and
 * the notes text in the second. Each holding row also takes the financial year from the request.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class TransactionHoldExcHoldBLLTests
    {
        /// <summary>
        /// The full holding column list. WideRow sets only a few of these columns.
        /// </summary>
        private const string Holding = "NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME,CBRANCHCODE,CITPANNUMBER,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATECOUNTRY,CCLIENTSTATECOUNTRYPIN,CCLIENTPHONEFAXNO,CLDCLIENTCODE,CCLIENTSHNAME,CCLIENTTHNAME,CCUSTOMERSTATUS,CCUSTOMERSUBSTATUS,CDPSTATUSDESCRIPTION,NBAL,CCLIENTPOA,CGUARDIANNAME,CCUSTOMERCATEGORY,CEMAILADDRESS,CEMAILADDRESSCC,CEMAILADDRESSBCC,CISINCODE,CISINSHORTNAME,CSETTLEMENTID,CHOLDINGTYPEDESCRIPTION,NHOLDINGQTY,NRATE,DMRKDATE,NHOLDINGTYPE,NAMT";

        [Fact]
        public void GetDataForClientTranStReportListsTheExceptionHoldingsWithTheReportNotes()
        {
            OracleStandIn.Reset();
            // Parameter flags: "Y" for face value and "N" for the last closing rate.
            OracleStandIn.Answer("select TBLCDSLPARAMETER.cgetfacevalue,TBLCDSLPARAMETER.cgetlastclrate", Table("cgetfacevalue,cgetlastclrate", Row("Y", "N")));
            // A single holding row with short name "No Holding", a market date and a balance of
            // 250.5.
            OracleStandIn.Answer("with parameter as", WideRow(Holding, "CCLIENTBOID", "1201234500000001", "CISINCODE", "XXXXXXXXXXXX", "CISINSHORTNAME", "No Holding", "DMRKDATE", new DateTime(2026, 12, 1), "NBAL", 250.5));
            OracleStandIn.Answer("from tblcdslnotes where ncode=1", Table("NFIRMNUMBER,NCODE,CNOTES1", Row(1, 1, "Holdings as per CDSL")));

            ListContainer vReply = Unpack<ListContainer>(new TransactionHoldExcHoldBLL(User()).GetDataForClientTranStReport(
                new TransactionHoldExcHoldParamSC { NFIRMNUMBER = 1, cOption = "ExcHold", FinancialYear = "2026-2027", dHoldDate = new DateTime(2026, 12, 1) }, WindowType.ExceptionHoldReport));

            ExceptionHoldTransSC vClient = Assert.Single((List<ExceptionHoldTransSC>)vReply[0]);
            // The ISIN code given in the row comes back as null on the result.
            Assert.Null(vClient.CISINCODE);
            // The financial year is not in the holding row. It is copied from the request's
            // FinancialYear.
            Assert.Equal("2026-2027", vClient.CFINANCIALYEAR);
            Assert.Equal(250.5, vClient.NBAL);
            // The second slot of the reply is the notes text, which includes the note registered
            // for code 1.
            Assert.Contains("Holdings as per CDSL", (string)vReply[1]);
            Assert.Contains("nfirmnumber=1", Sent("from tblcdslnotes where ncode=1").CommandText);
        }
    }
}
