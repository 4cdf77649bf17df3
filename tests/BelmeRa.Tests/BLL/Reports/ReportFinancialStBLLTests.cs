/*
 * Checks the financial statement. The preview test answers the ledger query with one
 * opening-balance line and every other query with an empty table. It then expects that line back
 * with its voucher number blanked, its e-mail masked and the requested financial year filled in.
 * The second test checks that the all-accounts call leaves the account filter out of the client
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ReportFinancialStBLLTests
    {
        /// <summary>
        /// Leading text of the ledger query, used both to answer it and to find it in the log.
        /// </summary>
        private const string LedgerQuery = "Showdetails as (select min(TBLCDSLMENUDET.nfirmnumber)";

        [Fact]
        public void GetFinancialStDataPrintPreviewsTheClientsLedgerWithTheMailMasked()
        {
            OracleStandIn.Reset();
            // The statement runs its address and ledger queries on threads of their own, each
            // waiting for a table: any other query gets an empty one.
            OracleStandIn.Answer("select", Table("CCLIENTBOID"));
            // The ledger text also contains select, so the test relies on this more specific
            // fragment being chosen for the ledger query.
            OracleStandIn.Answer(LedgerQuery, Rows("CCLIENTBOID,CCLIENTNAME,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME,CBRANCHCODE,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATECOUNTRY,CCLIENTSTATECOUNTRYPIN,CCLIENTPHONEFAXNO,CLDCLIENTCODE,CCLIENTSHNAME,CCLIENTTHNAME,CCUSTOMERSTATUS,CCUSTOMERSUBSTATUS,CDPSTATUSDESCRIPTION,CGUARDIANNAME,CCUSTOMERCATEGORY,CEMAILADDRESS,CEMAILADDRESSCC,CEMAILADDRESSBCC,CDLEDGERDATE,CLEDGERVOUCHERNUMBER,CBANKCODE,CBANKCHEQUENO,CLEDGERNARRATION,NLEDGERDEBITAMT,NLEDGERCREDITAMT,CDEBITCREDIT,NFIRMNUMBER,DDATE,NBANKRECO,NBALQTY,cBalance,Cmode,citpannumber",
                new { CCLIENTBOID = "1201090000000011", CCLIENTNAME = "Asha Rao", CEMAILADDRESS = "asha.rao@mail.in", CLEDGERVOUCHERNUMBER = "-A", CLEDGERNARRATION = "Opening Balance", NLEDGERDEBITAMT = 300.0, cBalance = "300.00 Dr" }));
            FinancialSC vStatement = new FinancialSC { NFIRMNUMBER = 1, FinancialYear = "2026-2027", CREPORTFINANCIALYEAR = "2026-2027", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), REPORTOUTPUTTYPE = ReportOutputType.Screen };

            ListContainer vReply = Unpack<ListContainer>(new ReportFinancialStBLL(User()).GetFinancialStDataPrint(Request(vStatement)));

            ReportFinancialSC vLine = Assert.Single((List<ReportFinancialSC>)vReply[0]);
            // A voucher number of -A is expected to come back as a single space.
            Assert.Equal(" ", vLine.CLEDGERVOUCHERNUMBER);
            Assert.Equal("as******@mail.in", vLine.CEMAILADDRESS);
            Assert.Equal("2026-2027", vLine.CFINANCIALYEAR);
            Assert.Equal(300.0, vLine.NLEDGERDEBITAMT);
            // The start date reaches the SQL as a day/month/year to_date literal.
            Assert.Contains("to_date('01/04/2026'", Sent(LedgerQuery).CommandText);
        }

        [Fact]
        public void GetFinancialStSingleForAllAccountsListsEveryDepositoryAccount()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Order By cClientName", Table("cClientBoId"));

            // With * as the last argument the client query must carry no cclientboid like filter;
            // the other arguments are passed as they stand.
            new ReportFinancialStBLL(User()).GetFinancialStSingle(1, "2026-2027", "11", "", "*");

            Assert.DoesNotContain("cclientboid like", Sent("Order By cClientName").CommandText);
        }
    }
}
