/*
 * Checks that GetDestatVerifyUnverify, for the destat verification window, calls the destat verify
 * procedure with status flag "V". It reuses DematVerifyUnverifySC for the rows, moving the
 * rejection date and remark into fields with different names.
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
    public class DestatVerifyUnverifyBLLTests
    {
        [Fact]
        public void GetDestatVerifyUnverifyListsTheDestatsToVerifyWithTheirRejection()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryverify.sp_getdestatverify",
                Table("DENTRYDATE,CDRFNUMBER,CCLIENTBOID,CCLIENTNAME,CISINCODE,DDISPATCHDATE,CSTARTDISTINCTIVENO,CENDDISTINCTIVENO,CFOLIONUMBER,CSECURITYTYPE,CMAKER,NTRANSACTION,NSUBTRANSACTION,CISINSHORTNAME,CTYPEOFSECURITIES,DREJECTDATE,CREMARKS",
                    Row(new DateTime(2026, 12, 9), "DST-5", "1201234500000001", "Asha Rao", "INE000A01001", null, "", "", "F-1", "EQ", "MAKER", 5, 1, "CONTOSO", "Equity", new DateTime(2026, 12, 10), "folio mismatch")));

            ListContainer vReply = Unpack<ListContainer>(new DestatVerifyUnverifyBLL(User()).GetDestatVerifyUnverify(1, WindowType.DestatVerification));

            DematVerifyUnverifySC vDestat = Assert.Single((List<DematVerifyUnverifySC>)vReply[0]);
            Assert.Equal("DST-5", vDestat.CDRFNUMBER);
            // DREJECTDATE must land in DREJDATE and CREMARKS in CREJREMARK, since the column and
            // property names differ.
            Assert.Equal(new DateTime(2026, 12, 10), vDestat.DREJDATE);
            Assert.Equal("folio mismatch", vDestat.CREJREMARK);
            // The window type is expected to become the status flag "V".
            Assert.Equal("V", Sent("sp_getdestatverify")["icstatusflag"]);
        }
    }
}
