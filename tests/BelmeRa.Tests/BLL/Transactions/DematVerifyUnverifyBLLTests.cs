/*
 * Checks that GetDematVerifyUnverify, for the demat verification window, calls the verify records
 * procedure with option "Verify" and returns its rows ordered by DRF number. The reply lists DRF-9
 * before DRF-3, so the order assertion passes only if the BLL sorts.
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
    public class DematVerifyUnverifyBLLTests
    {
        [Fact]
        public void GetDematVerifyUnverifyListsTheDematsToVerifyInDrfOrder()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryverify.sp_getdematrecords",
                Table("DENTRYDATE,CDRFNUMBER,CCLIENTBOID,CCLIENTNAME,CISINCODE,DDISPATCHDATE,CSTARTDISTINCTIVENO,CENDDISTINCTIVENO,CFOLIONUMBER,CTYPEOFSECURITIES,CMAKER,NTRANSACTION,NSUBTRANSACTION,CISINSHORTNAME,NQUANTITY,DDATEOFRECEIPT",
                    Row(new DateTime(2026, 12, 5), "DRF-9", "1201234500000002", "Ravi Rao", "INE000A01001", null, "1001", "1100", "F-2", "EQ", "MAKER", 9, 1, "CONTOSO", 100.0, new DateTime(2026, 12, 4)),
                    Row(new DateTime(2026, 12, 5), "DRF-3", "1201234500000001", "Asha Rao", "INE000A01001", null, "2001", "2050", "F-1", "EQ", "MAKER", 3, 1, "CONTOSO", 50.0, null)));

            ListContainer vReply = Unpack<ListContainer>(new DematVerifyUnverifyBLL(User()).GetDematVerifyUnverify(1, WindowType.DematVerification));

            var vDemats = (List<DematVerifyUnverifySC>)vReply[0];
            // DRF-9 came first in the reply, but the result must put DRF-3 first.
            Assert.Equal(new[] { "DRF-3", "DRF-9" }, vDemats.ConvertAll(d => d.CDRFNUMBER));
            // Sorting must move each row's fields along with it: the null receipt date belongs to
            // DRF-3 and the set one to DRF-9.
            Assert.Null(vDemats[0].DDATEOFRECEIPT);
            Assert.Equal(new DateTime(2026, 12, 4), vDemats[1].DDATEOFRECEIPT);
            Assert.Equal(50.0, vDemats[0].NQUANTITY);
            // WindowType.DematVerification is expected to produce the option value "Verify".
            Assert.Equal("Verify", Sent("sp_getdematrecords")["Icoption"]);
        }
    }
}
