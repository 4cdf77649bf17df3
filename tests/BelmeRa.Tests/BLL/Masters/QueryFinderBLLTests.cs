/*
 * Checks the query finder for the "Duplicate Email" option. Each answered row becomes a
 * QueryFinderSC that keeps whose email it is, the queried value and a null closing date. The
 * option and the date range go to sp_getclientdata as parameters.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class QueryFinderBLLTests
    {
        [Fact]
        public void GetQueryFinderDataOfDuplicateEmailsTellsWhoseEmailItIs()
        {
            OracleStandIn.Reset();
            // Both rows share one email but differ in cemailof, and neither has a closing date.
            OracleStandIn.Answer("sp_getclientdata", Table(
                "cclientboid,cclientname,cbranchcode,cbranchname,CGROUPCODE,cfamilycode,cfamilyname,cdpstatusdescription,daccountopeningdate,ccustomerproductstatus,daccountclosingdate,ccustomerstatus,ncustomersubstatuscode,ccustomercategory,cQueryColumn,CLDCLIENTCODE,cemailof,cfamilyflag,cmobileof",
                Row("1201090000000011", "Asha Rao", "HO", "Head Office", "G1", "F1", "Rao Family", "Active", new DateTime(2020, 5, 4), "A", null, "Active", 1, "Individual", "rao@contoso.example", "C001", "Self", "Y", "Self"),
                Row("1201090000000022", "Ravi Rao", "HO", "Head Office", "G1", "F1", "Rao Family", "Active", new DateTime(2021, 6, 7), "A", null, "Active", 1, "Individual", "rao@contoso.example", "C002", "Spouse", "Y", "Self")));
            // Only the option and the dates are checked later; the other fields just fill in the
            // request.
            QueryFinderSC vQuery = new QueryFinderSC
            {
                NFIRMNUMBER = 1, ICOPTION = "Duplicate Email", ICFROMDATE = new DateTime(2020, 1, 1), ICTODATE = new DateTime(2026, 12, 31),
                ICNEGATION = "N", CFINANCIALYEAR = "2026-2027", CALLEDFROMBRANCH = "N", UDSClients = "N"
            };

            ListContainer vReply = Unpack<ListContainer>(new QueryFinderBLL(User()).GetQueryFinderData(vQuery));

            var vClients = (List<QueryFinderSC>)vReply[0];
            Assert.Equal(new[] { "Self", "Spouse" }, vClients.ConvertAll(c => c.cemailof));
            // The cQueryColumn column is read into CQUERYVALUE.
            Assert.Equal("rao@contoso.example", vClients[1].CQUERYVALUE);
            // A null closing date stays null and does not become a default date.
            Assert.Null(vClients[0].DACCCLOSINGDATE);
            LoggedCommand vCall = Sent("sp_getclientdata");
            Assert.Equal("Duplicate Email", vCall["ICOPTION"]);
            // Dates go as dd/MM/yyyy text: 1 January 2020 becomes "01/01/2020", and 31 December
            // 2026 becomes "31/12/2026".
            Assert.Equal("01/01/2020", vCall["ICFROMDATE"]);
            Assert.Equal("31/12/2026", vCall["ICTODATE"]);
        }
    }
}
