/*
 * Checks the transaction statement. For each client and ISIN, the BLL carries a running balance
 * through the transaction rows. It labels the lines with the ISIN and the financial year, and
 * returns the statement note as the reply's second item. Queries the test does not look at fall to
 * a catch-all "select" answer with one empty column, while the transaction query and the note
 * query get their own tables. The criteria go through Request, so they are serialized and the user
 * is signed in as a cloud-database client.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ReportTranBLLTests
    {
        /// <summary>
        /// The opening of the transaction query, used only as the answer key. Sent below uses a
        /// shorter piece of it.
        /// </summary>
        private const string TransactionQuery = "select initcap(TBLCDSLCLMAST.cclientname) as cclientname, initcap(tblcdslbrmast.cbranchname) AS cbranchname, initcap(TBLCDSLFAMILY.cfamilyname)";
        /// <summary>
        /// Every column of the transaction result. Rows rejects any row property outside this list,
        /// and the columns a row leaves out stay null.
        /// </summary>
        private const string Columns = "NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITYPIN,CCLIENTSTATECOUNTRY,CCLIENTSTATECOUNTRYPIN,CCLIENTPHONEFAXNO,CLDCLIENTCODE,CCLIENTSHNAME,CCLIENTTHNAME,CCUSTOMERSTATUS,CCUSTOMERSUBSTATUS,CDPSTATUSDESCRIPTION,NBAL,CCLIENTPOA,CGUARDIANNAME,CCUSTOMERCATEGORY,CEMAILADDRESS,CEMAILADDRESSCC,CEMAILADDRESSBCC,CISINCODE,CISINSHORTNAME,DTRANSACTIONDATE,CCOUNTERSETTLEMENTID,CDRCR,NCRQTY,NDRQTY,NQUANTITY,CCDSLDESCRIPTION,NCDSLTRANSACTIONNO,NFLAG,CTRANSACTIONTYPEDATA,NDRNNUMBER,MAINFLAG,CTRANSACTIONTYPE,cfreeorder,CITPANNUMBER";

        [Fact]
        public void GetTranStReportDataPrintRunsTheBalanceOfEachClientsIsinThroughItsTransactions()
        {
            OracleStandIn.Reset();
            // The statement runs its queries on threads of their own, each waiting for a table:
            // the address, ledger and client list queries get an empty one.
            OracleStandIn.Answer("select", Table("NFIRMNUMBER"));
            // A credit of 100 on 2 April, then a debit of 30 on 9 April, both for the same client
            // and ISIN.
            OracleStandIn.Answer(TransactionQuery, Rows(Columns,
                new { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", CISINCODE = "INE001A01036", CISINSHORTNAME = "ACME LTD", CTRANSACTIONTYPE = "FREE", NCRQTY = 100.0, NDRQTY = 0.0, DTRANSACTIONDATE = new DateTime(2026, 4, 2) },
                new { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", CISINCODE = "INE001A01036", CISINSHORTNAME = "ACME LTD", CTRANSACTIONTYPE = "FREE", NCRQTY = 0.0, NDRQTY = 30.0, DTRANSACTIONDATE = new DateTime(2026, 4, 9) }));
            OracleStandIn.Answer("from tblcdslnotes where ncode=2", Table("NFIRMNUMBER,NCODE,CNOTES1", Row(1, 2, "Check your holdings every month")));
            TransactionSC vStatement = new TransactionSC { NFIRMNUMBER = 1, FinancialYear = "2026-2027", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), REPORTOUTPUTTYPE = ReportOutputType.Screen };

            ListContainer vReply = Unpack<ListContainer>(new ReportTranBLL(User()).GetTranStReportDataPrint(Request(vStatement)));

            List<ReportTranSC> vLines = (List<ReportTranSC>)vReply[0];
            // The balance runs credit minus debit: 0 + 100 - 0 = 100, then 100 + 0 - 30 = 70.
            Assert.Equal(new double?[] { 100, 70 }, new[] { vLines[0].NBALQTY, vLines[1].NBALQTY });
            // The short name and the ISIN code are joined with a hyphen.
            Assert.Equal("ACME LTD-INE001A01036", vLines[0].CISINSHORTNAMECODE);
            // The financial year comes from the criteria, not from the row.
            Assert.Equal("2026-2027", vLines[1].CFINANCIALYEAR);
            Assert.Contains("Check your holdings every month", (string)vReply[1]);
            // The note query is limited to firm 1.
            Assert.Contains("nfirmnumber=1", Sent("from tblcdslnotes where ncode=2").CommandText);
            Assert.Contains("01/04/2026", Sent("initcap(tblcdslbrmast.cbranchname) AS cbranchname, initcap(TBLCDSLFAMILY").CommandText);
        }
    }
}
