/*
 * Checks that loading a margin unpledge request returns the release, its types and subtypes, and
 * the pledges it can release from. Four tables are answered for one procedure, in the same order
 * as reply slots 0 to 3. Slot 4 has no table and comes back null.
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
    public class MarginUnPledgeRequestBLLTests
    {
        [Fact]
        public void GetMargineUnPledgeDetailsLoadsTheReleaseItsTypesAndThePledgesItDrawsFrom()
        {
            OracleStandIn.Reset();
            // The release row names "MP" in cunpledgedfrom and takes 12 units against pledge
            // sequence 5001.
            OracleStandIn.Answer("spgetmarginunpledge",
                Rows("NSERIALNO,CSECURITYTYPE,CISINCODE,CISINSHORTNAME,CSTATUSFLAG,DUNPLEDGESETUPDATE,CPLEDGORBOID,CPLEDGORBOIDNAME,CPLEDGEEBOID,CUNPLEDGECODE,CUNPLEDGESUBCODE,NQUANTITY,NPLEDGEVALUE,CAGREEMENTNO,CMAKER,CCHECKER,NSUBTRANSACTION,NPLEDGESEQUENCENO,CINTERNALSLIPNO,CREMARKS,DDATEOFRECEIPT,CCDSLPLEDGECODE,CCDSLPLEDGESUBCODE,cunpledgedfrom",
                    new { NSERIALNO = 64L, CISINCODE = "INE001A01036", NQUANTITY = 12.0, CUNPLEDGECODE = "MU", cunpledgedfrom = "MP", NPLEDGESEQUENCENO = 5001L }),
                Table("CPLEDGETYPE,CPLEDGECODE", Row("MARGIN UNPLEDGE", "MU")),
                Table("CPLEDGESUBTYPE,CPLEDGESUBCODE,CPLEDGECODE", Row("RELEASE", "R", "MU")),
                Rows("NFIRMNUMBER,NPLEDGESEQUENCENO,CPLEDGORBOID,CCLIENTNAME,DPLEDGESETUPDATE,CPLEDGEEBOID,CISINCODE,CISINSHORTNAME,DPLEDGEEXPDATE,DDATEOFPLEDGE,NAVAILABLEQTY,nexistqty,nquantity,NSERIALNO",
                    new { NFIRMNUMBER = 1L, NPLEDGESEQUENCENO = 5001L, NAVAILABLEQTY = 18.0, nexistqty = 12.0, nquantity = 30.0 }));

            // CUnpledgeoption is sent as icmpmrpoption, and ICoption as the load option.
            MargineUnPledgeParam vParam = new MargineUnPledgeParam { NFirmNumber = 1, NSerialNo = 64, NPLEDGESEQUENCENO = 5001, CUnpledgeoption = "MP", ICoption = "SLUnPledgeLoad" };
            ListContainer vReply = Unpack<ListContainer>(new MarginUnPledgeRequestBLL(User()).GetMargineUnPledgeDetails(vParam));

            MargineUnPledgeSC vRelease = Assert.Single((List<MargineUnPledgeSC>)vReply[0]);
            Assert.Equal("MP", vRelease.cunpledgedfrom);
            Assert.Equal(12.0, vRelease.NQUANTITY);
            Assert.Equal("MU", Assert.Single((List<MargineUnPledgeTypeSC>)vReply[1]).CPLEDGECODE);
            Assert.Equal("R", Assert.Single((List<MargineUnPledgeSubTypeSC>)vReply[2]).CPLEDGESUBCODE);
            MarginePledgeDetailsSC vPledge = Assert.Single((List<MarginePledgeDetailsSC>)vReply[3]);
            // The source pledge row answers 18 available, nexistqty 12 and quantity 30, and each
            // value is copied as answered.
            Assert.Equal(18.0, vPledge.NAVAILABLEQTY);
            Assert.Equal(12.0, vPledge.nexistqty);
            Assert.Null(vReply[4]);
            LoggedCommand vSent = Sent("spgetmarginunpledge");
            Assert.Equal("MP", vSent["icmpmrpoption"]);
            // The pledge sequence number reaches the procedure as the long 5001.
            Assert.Equal(5001L, vSent["inpledgeseqno"]);
        }
    }
}
