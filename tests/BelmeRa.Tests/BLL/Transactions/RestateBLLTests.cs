/*
 * Checks RestateBLL.GetRestatDetails, which reads two result sets from sp_getrestatdetails. The
 * first gives the single request, returned as a RestateSC in slot 0 of a ListContainer. The second
 * gives the search list, returned as RestateFilterSC items in slot 1 in row order. The action
 * letter goes out as iuact and the request number as icmfrrfnumber.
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
    public class RestateBLLTests
    {
        [Fact]
        public void GetRestatDetailsAnswersTheRequestAndTheSearchList()
        {
            OracleStandIn.Reset();
            // The first set leaves DDATEOFRECEIPT empty, so the fallback to the entry date checked
            // below is exercised.
            OracleStandIn.Answer("sp_getrestatdetails",
                Rows("cmfrrfnumber,nfirmnumber,ntransaction,nrrnnumber,dentrydate,DDATEOFRECEIPT,cclientboid,cclientname,cshname,cthname,cmaker,centrytype,cmftype,cisincode,cisinshortname,csecuritytypedescription,nisinpaidupval,nquantity,nmfamount,clockinstatus,CLOCKINCODE,clockinreason,dlockinreleasedate,cremarks,cstatusflag,CTRANTYPE,CFEESCODE,CLockinID",
                    new { cmfrrfnumber = "MFR0009", nfirmnumber = 1, ntransaction = 12, dentrydate = new DateTime(2026, 7, 3), cclientname = "RAVI DAS", nquantity = 120.5, cisincode = "INF200K01RJ1" }),
                Rows("nfirmnumber,cmfrrfnumber,dentrydate,cmaker,CCLIENTBOID,CCLIENTNAME",
                    new { nfirmnumber = 1, cmfrrfnumber = "MFR0009", CCLIENTNAME = "RAVI DAS" },
                    new { nfirmnumber = 1, cmfrrfnumber = "MFR0010", CCLIENTNAME = "ASHA RAO" }));

            ListContainer vReply = Unpack<ListContainer>(new RestateBLL(User()).GetRestatDetails(1, "U", "MFR0009"));

            RestateSC vRequest = (RestateSC)vReply[0];
            Assert.Equal("MFR0009", vRequest.CMFRRFNUMBER);
            Assert.Equal(120.5, vRequest.NQUANTITY);
            // No date of receipt recorded: the entry date stands in for it.
            Assert.Equal(new DateTime(2026, 7, 3), vRequest.DDATEOFRECEIPT);
            // Both search rows come back in row order, including the row for the request being
            // loaded.
            Assert.Equal(new[] { "MFR0009", "MFR0010" }, ((List<RestateFilterSC>)vReply[1]).ConvertAll(r => r.CMFRRFNUMBER));
            LoggedCommand vSent = Sent("sp_getrestatdetails");
            Assert.Equal("U", vSent["iuact"]);
            Assert.Equal("MFR0009", vSent["icmfrrfnumber"]);
        }
    }
}
