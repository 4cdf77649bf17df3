/*
 * Checks that GetDematInternalRejectDetails, called with action "I", turns the four result tables
 * and the output parameters of one procedure into a five-slot ListContainer. Tables with columns
 * but no rows come back as null slots, not empty lists. The securities and holdings tables become
 * one-item lists. Slot 4 carries the client values read from output parameters.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class DematInternalRejectBLLTests
    {
        [Fact]
        public void GetDematInternalRejectDetailsGivesTheRequestItsSecuritiesHoldingsAndTheClientsState()
        {
            // Reset comes first so that replies scripted and commands logged by earlier tests
            // cannot leak into this one.
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_internalrejection.sp_getdematreject",
                    Table("nrejectioncode,crejectiondesc,cremarks,ntransaction,cclientboid,cclientname"),
                    Table("CISINCODE,CISINSHORTNAME,NQUANTITY,NSUBTRANSACTION", Row("INE000A01001", "CONTOSO", 100.0, 1)),
                    Table("CISINCODE,CISINSHORTNAME,NHOLDINGQTY,NCLOSINGRATE,NVALUE", Row("INE000A01001", "CONTOSO", 50.0, 10.0, 500.0)),
                    Table("CREVOKEDBY,DREVOKEDDATE"))
                .Out("ocresult", "Y").Out("occlientboid", "1201234500000001").Out("occlientname", "Asha Rao")
                .Out("oledgerbalance", "-120.5").Out("ontransaction", "314");
            var vRequest = new DematInternalRejectSC { NFIRMNUMBER = 1, CREFNO = "DRF-1001", CCURRENTYEAR = "2026-2027" };

            ListContainer vReply = Unpack<ListContainer>(new DematInternalRejectBLL(User()).GetDematInternalRejectDetails("I", vRequest));

            // The first table has no rows, so slot 0 is expected to be null rather than an empty
            // object.
            Assert.Null(vReply[0]);
            DematInternalRejectISINDetailsSC vSecurity = Assert.Single((List<DematInternalRejectISINDetailsSC>)vReply[1]);
            Assert.Equal(100.0, vSecurity.NQUANTITY);
            Assert.Equal(500.0, Assert.Single((List<DematInternalRejectSC>)vReply[2]).NVALUE);
            Assert.Null(vReply[3]);
            var vClient = (DematInternalRejectSC)vReply[4];
            Assert.Equal("1201234500000001", vClient.CCLIENTBOID);
            // oledgerbalance is sent as the text "-120.5" and must come back as the double -120.5
            // in NCDSLLEDGBAL.
            Assert.Equal(-120.5, vClient.NCDSLLEDGBAL);
            Assert.Equal(314, vClient.NTRANSACTION);
            // The ocresult output is expected in Metadata.
            Assert.Equal("Y", vClient.Metadata);
            LoggedCommand vQuery = Sent("sp_getdematreject");
            // The request's CREFNO is what travels as icdrfnumber.
            Assert.Equal("DRF-1001", vQuery["icdrfnumber"]);
            Assert.Equal("I", vQuery["icuact"]);
        }
    }
}
