/*
 * Checks that loading a BSDA fee scheme gives two parts. Index 0 holds a BSDAChargesSC built from
 * the procedure's output parameters and the requested fee code. Index 1 holds the slab list read
 * from its result set. The fee code and action flag are checked as parameters on the sent call.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class BSDAChargesBLLTests
    {
        [Fact]
        public void GetBSDAChargesDetailsGivesTheSchemeAndItsSlabs()
        {
            OracleStandIn.Reset();
            // Two slabs: holdings up to 50000 with no charge, and 50000.01 to 200000 charged 100,
            // each with its own debt range.
            OracleStandIn.Answer("sp_getbsdadetails",
                Table("NFROMHOLDINGVALUE,NTOHOLDINGVALUE,NAMCCHARGE,CBSDAFEESCODE,CFEESDESCRIPTION,DFROMDATE,DTODATE,NFROMDEBTVALUE,NTODEBTVALUE",
                    Row(0.0, 50000.0, 0.0, "BSDA1", "Basic", new DateTime(2026, 4, 1), new DateTime(2999, 12, 31), 0.0, 100000.0),
                    Row(50000.01, 200000.0, 100.0, "BSDA1", "Basic", new DateTime(2026, 4, 1), new DateTime(2999, 12, 31), 100000.01, 200000.0)))
                .Out("ocresult", "OK").Out("ocfeesdesc", "Basic services account").Out("ocamcdesc", "Y");

            ListContainer vReply = Unpack<ListContainer>(new BSDAChargesBLL(User()).GetBSDAChargesDetails(1, "BSDA1", "U"));

            var vScheme = (BSDAChargesSC)vReply[0];
            Assert.Equal("Basic services account", vScheme.CFEESDESC);
            Assert.Equal("Y", vScheme.CAMCCAL);
            // The fee code in the header is the one the caller asked for.
            Assert.Equal("BSDA1", vScheme.CFEESCODE);
            var vSlabs = (List<BSDAChargesDetailsSC>)vReply[1];
            // NTOHOLDINGVALUE is read into NTOVALUE.
            Assert.Equal(new[] { 50000.0, 200000.0 }, vSlabs.ConvertAll(s => s.NTOVALUE));
            Assert.Equal(100000.01, vSlabs[1].NFROMDEBTVALUE);
            // NAMCCHARGE is read into NAMCVALUE.
            Assert.Equal(100.0, vSlabs[1].NAMCVALUE);
            LoggedCommand vCall = Sent("sp_getbsdadetails");
            Assert.Equal("BSDA1", vCall["icfeesmaincode"]);
            // The third argument, "U", is passed through as icuact.
            Assert.Equal("U", vCall["icuact"]);
        }
    }
}
