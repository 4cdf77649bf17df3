/*
 * Checks that ClientFilterBLL.GetClientFilterColumns passes both query texts and the caller name
 * to sp_getclientquerycolumns, and maps each column row, with its lookup table, into
 * ClientFilterSC.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ClientFilterBLLTests
    {
        [Fact]
        public void GetClientFilterColumnsListsTheColumnsTheProcedureOffers()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getclientquerycolumns", Table("comments,ccriteria,cqueryvalue,synonym_name,column_name,clookuptable,clookupcolumn,cshowcolumn",
                Row("Branch", "=", "", "TBLCDSLCLMAST", "CBRANCHCODE", "TBLCDSLBRMAST", "CBRANCHCODE", "CBRANCHNAME")));

            // The arguments are firm 1, the main query, the caller name and a second query.
            ListContainer vReply = Unpack<ListContainer>(new ClientFilterBLL(User()).GetClientFilterColumns(1, "select 1", "HOLDING", "select 2"));

            ClientFilterSC vColumn = Assert.Single((List<ClientFilterSC>)vReply[0]);
            Assert.Equal("CBRANCHCODE", vColumn.column_name);
            Assert.Equal("TBLCDSLBRMAST", vColumn.clookuptable);
            LoggedCommand vSent = Sent("sp_getclientquerycolumns");
            // The main query is bound as lcQuery and the second one as icQuery1.
            Assert.Equal("select 1", vSent["lcQuery"]);
            Assert.Equal("select 2", vSent["icQuery1"]);
            Assert.Equal("HOLDING", vSent["icCalledFrom"]);
        }
    }
}
