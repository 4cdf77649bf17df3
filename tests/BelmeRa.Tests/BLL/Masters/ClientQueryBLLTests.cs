/*
 * Checks the SQL that ClientQueryBLL.GetQueryClients builds from a ClientQueryDataSC filter and a
 * list of chosen columns, and how it maps results back. With no chosen columns, it returns each
 * row as a dictionary keyed by column heading. With chosen columns, the select list and FROM
 * clause depend on each column's table and lookup settings.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ClientQueryBLLTests
    {
        [Fact]
        public void GetQueryClientsWithoutChosenColumnsListsTheAccountsOfTheBranch()
        {
            OracleStandIn.Reset();
            // The built query has no procedure name, so the answer is matched on its ORDER BY
            // text.
            OracleStandIn.Answer("order by TBLCDSLCLMAST.cclientboid",
                Table("BO ID,Client Name,Client Status", Row("1201090000000011", "Asha Rao", "Active"), Row("1201090000000012", "Ravi Rao", "Closed")));
            // Only the firm number and branch code are set, so they are the only filters expected
            // in the WHERE clause.
            var vQuery = new ClientQueryDataSC { NFIRMNUMBER = 1, CBRANCHCODE = "PUN" };

            ListContainer vReply = Unpack<ListContainer>(new ClientQueryBLL(User()).GetQueryClients(vQuery, new List<ClientQueryColumnsSC>(), false));

            // Rows come back as dictionaries, so headings that contain spaces survive as keys.
            var vRows = (List<Dictionary<string, object>>)vReply[0];
            Assert.Equal(2, vRows.Count);
            Assert.Equal("Ravi Rao", vRows[1]["Client Name"]);
            Assert.Equal("Closed", vRows[1]["Client Status"]);
            string vSql = Sent("order by TBLCDSLCLMAST.cclientboid").CommandText;
            // The firm number is inlined as a literal. The double space before it is part of the
            // expected text, so changing the spacing breaks this check.
            Assert.Contains("where TBLCDSLCLMAST.nfirmnumber =  1", vSql);
            // The branch code is added as a quoted equality filter on the branch column.
            Assert.Contains("and TBLCDSLCLMAST.cbranchcode = 'PUN'", vSql);
        }

        [Fact]
        public void GetQueryClientsStartsTheSelectListWithADateColumnChosenAfterAnSmsColumn()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("order by", Table("Birth Date", Row("01/02/1990")));
            // The SMS column is chosen first and the date column second. Even so, the date column,
            // wrapped in to_char, is expected straight after the fixed "BO Name" heading.
            var vColumns = new List<ClientQueryColumnsSC>
            {
                new ClientQueryColumnsSC { synonym_name = "TBLCDSLCLSMS", column_name = "CMOBILENO", clookuptable = "TBLCDSLCLSMS", comments = "Mobile", ccriteria = "", cqueryvalue = "" },
                new ClientQueryColumnsSC { synonym_name = "TBLCDSLCLMAST", column_name = "DBIRTHDATE", clookuptable = "TBLCDSLCLMAST", comments = "Birth Date", ccriteria = "", cqueryvalue = "" }
            };

            // The reply is not checked; only the command text sent matters here.
            new ClientQueryBLL(User()).GetQueryClients(new ClientQueryDataSC { NFIRMNUMBER = 1 }, vColumns, false);

            Assert.Contains("\"BO Name\", to_char(TBLCDSLCLMAST.DBIRTHDATE", Sent("order by").CommandText);
        }

        [Fact]
        public void GetQueryClientsJoinsTheGroupedSubStatusWhenItIsTheFirstChosenColumn()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("order by", Table("Sub Status", Row("01")));
            // This column's lookup table differs from its own table, and a show column is named
            // for the lookup.
            var vColumns = new List<ClientQueryColumnsSC>
            {
                new ClientQueryColumnsSC { synonym_name = "TBLCDSLCLMAST", column_name = "CCUSTOMERSUBSTATUSCODE", clookuptable = "TBLCDSLCUSTSUBSTATUS", clookupcolumn = "CCUSTOMERSUBSTATUSCODE", cshowcolumn = "CCUSTOMERSTATUS", comments = "Sub Status", ccriteria = "", cqueryvalue = "" }
            };

            new ClientQueryBLL(User()).GetQueryClients(new ClientQueryDataSC { NFIRMNUMBER = 1 }, vColumns, false);

            // When this lookup column is the first one chosen, the FROM clause opens with a
            // subquery that takes max of the show column.
            Assert.Contains(" From (select max(TBLCDSLCUSTSUBSTATUS.CCUSTOMERSTATUS)", Sent("order by").CommandText);
        }
    }
}
