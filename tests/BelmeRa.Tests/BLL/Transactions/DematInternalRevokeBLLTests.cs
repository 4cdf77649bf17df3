/*
 * Checks that GetPledgeInternalRevokeData maps each row of the pledge revoke procedure to a
 * DematInternalRevokeSC, renaming some columns, and passes the firm number through. cprfnumber
 * becomes CREFNO and nrejectioncode becomes NREASONCODE, so a change to either mapping breaks this
 * test.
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
    public class DematInternalRevokeBLLTests
    {
        [Fact]
        public void GetPledgeInternalRevokeDataListsTheRejectedPledgesByTheirPledgeRequestNumber()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_internalrejection.sp_getpledgerevoke",
                Table("cprfnumber,cclientboid,cclientname,dentrydate,cisincode,nquantity,nrejectioncode,cremarks,crejectedby,drejectdate,ntransaction,nsubtransaction",
                    Row("PRF-88", "1201234500000001", "Asha Rao", new DateTime(2026, 12, 1), "INE000A01001", 25.0, 9, "sign mismatch", "CHECKER", new DateTime(2026, 12, 2), 88, 1)));

            ListContainer vReply = Unpack<ListContainer>(new DematInternalRevokeBLL(User()).GetPledgeInternalRevokeData(1, WindowType.PledgeInternalrevoke));

            DematInternalRevokeSC vPledge = Assert.Single((List<DematInternalRevokeSC>)vReply[0]);
            Assert.Equal("PRF-88", vPledge.CREFNO);
            Assert.Equal(9, vPledge.NREASONCODE);
            Assert.Equal(new DateTime(2026, 12, 2), vPledge.DREJECTDATE);
            // The firm number argument, 1, must be sent as infirmnumber.
            Assert.Equal(1, Sent("sp_getpledgerevoke")["infirmnumber"]);
        }
    }
}
