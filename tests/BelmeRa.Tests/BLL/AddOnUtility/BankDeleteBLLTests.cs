/*
 * Checks the bank statement query of BankDeleteBLL. The test finds the SQL by a piece of its FROM
 * clause and reads back the SQL text. It expects the bank code quoted into that text and a voucher
 * filter that follows the last argument of GetData.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class BankDeleteBLLTests
    {
        /// <summary>
        /// A text command matches when its SQL contains this piece, ignoring case and runs of white
        /// space.
        /// </summary>
        private const string Statement = "from TBLCDSLBANKSTMT,TBLCDSLCASHBANKRP";

        [Fact]
        public void GetDataListsTheUnreconciledStatementEntriesOfTheBank()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer(Statement, Table("NENTRYNUMBER,DTRANDATE,DVALUEDATE,CVOUCHERNUMBER,CFINANCIALYEAR,DCASHBANKDATE",
                Row(88m, new DateTime(2026, 4, 3), new DateTime(2026, 4, 4), "", "2026-2027", null)));

            ListContainer vReply = Unpack<ListContainer>(new BankDeleteBLL(User()).GetData(1, new DateTime(2026, 4, 1), new DateTime(2026, 4, 30), "HDFC'1", true));

            BankDeleteDetailsSC vEntry = Assert.Single((List<BankDeleteDetailsSC>)vReply[0]);
            Assert.Equal(88, vEntry.NENTRYNO);
            Assert.Equal(new DateTime(2026, 4, 4), vEntry.DVALUEDATE);
            // A null DCASHBANKDATE is expected to leave DDATE null rather than fail.
            Assert.Null(vEntry.DDATE);
            string vSql = Sent(Statement).CommandText;
            // The quote in the bank code is expected doubled inside the SQL literal.
            Assert.Contains("cbankcode='HDFC''1'", vSql);
            Assert.Contains("cvouchernumber='              '", vSql);
        }

        [Fact]
        public void ABankWithoutStatementEntriesSaysSo()
        {
            OracleStandIn.Reset();
            // This table has columns but no rows, so the BLL gets an empty result set rather than
            // none; a table without columns would be skipped by a DataAdapter.
            OracleStandIn.Answer(Statement, Table("NENTRYNUMBER,DTRANDATE,DVALUEDATE,CVOUCHERNUMBER,CFINANCIALYEAR,DCASHBANKDATE"));

            CustomException vError = Assert.Throws<CustomException>(() => new BankDeleteBLL(User()).GetData(1, new DateTime(2026, 4, 1), new DateTime(2026, 4, 30), "HDFC", false));

            Assert.Contains("No Data Found", vError.Message);
            // With false, the SQL is expected to carry no voucher filter at all.
            Assert.DoesNotContain("cvouchernumber='", Sent(Statement).CommandText);
        }
    }
}
