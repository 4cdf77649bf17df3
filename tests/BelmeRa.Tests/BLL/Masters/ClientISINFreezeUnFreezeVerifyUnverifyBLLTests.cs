/*
 * Checks the freeze/unfreeze verification read of ClientISINFreezeUnFreezeVerifyUnverifyBLL. It
 * turns the two result tables of sp_getisinfreezeunfreeze into a request list and an ISIN list, in
 * that order. It also passes the internal reference number and option through to the procedure as
 * named parameters.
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
    public class ClientISINFreezeUnFreezeVerifyUnverifyBLLTests
    {
        [Fact]
        public void GetClientISINFreezeUnFreezeVerifyUnverifyForAFreezeGivesTheRequestsAndTheirISINs()
        {
            OracleStandIn.Reset();
            // The first table feeds the request rows and the second the ISIN rows. The reply lists
            // follow the same order, and COPERATOR is the column that ends up as the maker.
            OracleStandIn.Answer("sp_getisinfreezeunfreeze",
                Table("NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CFREEZEINTREFNO,DFREEZEINITDATE,CSHNAME,CTHNAME,COPERATOR",
                    Row(1, "1201090000000011", "Asha Rao", "FRZ9", new DateTime(2026, 6, 2), "Ravi Rao", "", "MAKER1")),
                Table("NFIRMNUMBER,CISINCODE,NQUANTITY,CISINSHORTNAME,DUNFREEZEDATE,DFREEZEINITDATE",
                    Row(1, "INE000A01011", 150.0, "CONTOSO LTD", null, new DateTime(2026, 6, 2))));
            // COPTION "F" asks for the freeze side. Both it and CFREEZEINTREFNO are expected to
            // reach the procedure unchanged.
            var vParam = new ClientISINFreezeUnFreezeVerifyUnverifyParam { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", CFREEZEINTREFNO = "FRZ9", COPTION = "F", CSTATUSFLAG = "A" };

            // The BLL reply is unpacked into a ListContainer, whose items are read by position
            // below.
            ListContainer vReply = Unpack<ListContainer>(new ClientISINFreezeUnFreezeVerifyUnverifyBLL(User()).GetClientISINFreezeUnFreezeVerifyUnverify(vParam));

            ClientISINFreezeUnFreezeVerifyUnverifySC vRequest = Assert.Single((List<ClientISINFreezeUnFreezeVerifyUnverifySC>)vReply[0]);
            Assert.Equal("MAKER1", vRequest.CMAKER);
            Assert.Equal(new DateTime(2026, 6, 2), vRequest.DFREEZEINITDATE);
            // Without a checker column the checker stays empty.
            Assert.True(string.IsNullOrEmpty(vRequest.CCHECKER));
            // The ISIN row carries a quantity of 150.0 and a null unfreeze date, and both must
            // come back as read.
            FreezeClientISINDetailsSC vIsin = Assert.Single((List<FreezeClientISINDetailsSC>)vReply[1]);
            Assert.Equal(150.0, vIsin.NQUANTITY);
            // A null unfreeze date must stay null rather than turn into a default date.
            Assert.Null(vIsin.DUNFREEZEDATE);
            // Parameters of the logged call are looked up by name. The reference number travels as
            // icinternalrefno, not under its model name.
            LoggedCommand vCall = Sent("sp_getisinfreezeunfreeze");
            Assert.Equal("FRZ9", vCall["icinternalrefno"]);
            Assert.Equal("F", vCall["icoption"]);
        }
    }
}
