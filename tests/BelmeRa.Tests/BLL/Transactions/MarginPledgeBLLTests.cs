/*
 * Checks that loading a margin pledge returns the request, its details, ISIN lines, holdings,
 * types, subtypes and UCC links in fixed reply slots. Seven tables are answered for one procedure.
 * The types and subtypes come first in the answer but land in slots 4 and 5, while the request
 * rows land in slot 0 and the details in slot 1. Slot 1 holds a single details object rather than
 * a list.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class MarginPledgeBLLTests
    {
        [Fact]
        public void GetMarginPledgeDetailsAnswersTheRequestItsIsinsHoldingsAndUccLinks()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getpledgedata",
                Table("CPLEDGETYPE,CPLEDGECODE", Row("MARGIN PLEDGE", "MP")),
                Table("CPLEDGESUBTYPE,CPLEDGESUBCODE,CPLEDGECODE", Row("EARLY PAY-IN", "EP", "MP")),
                Rows("DPLEDGEEXECDATE,NSERIALNO,NFIRMNUMBER,CPLEDGORBOID,CSTATUSFLAG,CMAKER,NENTRYMETHOD,NPLEDGESEQUENCENO,CINTERNALSLIPNO,NSUBTRAN",
                    new { NSERIALNO = 88L, NFIRMNUMBER = 1, CPLEDGORBOID = "1201090000000011", CSTATUSFLAG = "P", NSUBTRAN = 2 }),
                Rows("DPLEDGESETUPDATE,DPLEDGEEXECDATE,CPLEDGEENAME,PLACCEPTREJECT,NSERIALNO,CREASONCODE,CPLEDGECODE,CPLEDGORBOID,CPLEDGEEBOID,DPLEDGEEXPDATE,CAGREEMENTNO,CSECURITYTYPE,CCLIENTNAME,CPLEDGESUBCODE,CPLEDGETYPE,CPLEDGESUBTYPE,CSTATUSFLAG,CMAKER,NPLEDGESEQUENCENO,NFIRMNUMBER,CCHECKER,CLOCKINID,DDATEOFRECEIPT,DDATEOFPLEDGE",
                    new { DPLEDGESETUPDATE = new DateTime(2026, 3, 9), DPLEDGEEXECDATE = new DateTime(2026, 3, 10), DDATEOFPLEDGE = new DateTime(2026, 3, 10), CPLEDGEENAME = "TM BROKING", NSERIALNO = 88L, CREASONCODE = "MP1", CCLIENTNAME = "ASHA RAO" }),
                Rows("NPLEDGEVALUE,cexchangeid,CENTITY,CISINCODE,NQUANTITY,CISINSHORTNAME,NSUBTRANSACTION,CLRATE,NCCID,CUCC,CSEGMENTCODE,CCMID,CTMID",
                    new { CISINCODE = "INE001A01036", NQUANTITY = 30.0, NPLEDGEVALUE = 7500.0, cexchangeid = "NSE", CUCC = "UCC01", CENTITY = "B" }),
                Table("CISINCODE,CISINSHORTNAME,NHOLDINGQTY,NCLOSINGRATE,NVALUE", Row("INE001A01036", "ACME LTD", 500.0, 250.0, 125000.0)),
                Table("CEXCHANGEID,CUCC,CSEGMENTCODE,CCMID,CTMID,NCCID", Row("NSE", "UCC01", "CM", "CM01", "TM01", 5)));

            MarginPledgeParam vParam = new MarginPledgeParam { FirmNumber = 1, SerialNo = 88, ClientBoid = "1201090000000011", CONFORMLOAD = "N", PagerOption = "N" };
            ListContainer vReply = Unpack<ListContainer>(new MarginPledgeBLL(User()).GetMarginPledgeDetails(vParam));

            // NSUBTRAN is 2 in the answered row and must come through the mapping unchanged.
            Assert.Equal(2, Assert.Single((List<MarginPledgeSC>)vReply[0]).NSUBTRAN);
            MarginPledgeDetailsSC vDetails = (MarginPledgeDetailsSC)vReply[1];
            Assert.Equal("TM BROKING", vDetails.CPLEDGENAME);
            // The pledge setup date arrives as DTRANSACTIONDATE. The details row leaves
            // DDATEOFRECEIPT unset, yet the result carries 10 March 2026, which is the row's date
            // of pledge and of execution.
            Assert.Equal(new DateTime(2026, 3, 9), vDetails.DTRANSACTIONDATE);
            Assert.Equal(new DateTime(2026, 3, 10), vDetails.DDATEOFRECEIPT);
            MarginPledgeISINSC vIsin = Assert.Single((List<MarginPledgeISINSC>)vReply[2]);
            // The lower-case cexchangeid column becomes CEXCHANGEDID, and the quantity of 30 comes
            // from the same row.
            Assert.Equal("NSE", vIsin.CEXCHANGEDID);
            Assert.Equal(30.0, vIsin.NQUANTITY);
            Assert.Equal(125000.0, Assert.Single((List<MarginPledgeHoldingSC>)vReply[3]).NVALUE);
            Assert.Equal("MP", Assert.Single((List<MarginPledgeTypeSC>)vReply[4]).CPLEDGECODE);
            Assert.Equal("EP", Assert.Single((List<MarginPledgeSubTypeSC>)vReply[5]).CPLEDGESUBCODE);
            UCCClientInfoSC vUcc = Assert.Single((List<UCCClientInfoSC>)vReply[6]);
            Assert.Equal("TM01", vUcc.CTMID);
            // NCCID is answered as 5 and read back as the same value.
            Assert.Equal(5, vUcc.NCCID);
            LoggedCommand vSent = Sent("sp_getpledgedata");
            // The serial number reaches the procedure as the long 88, and the client BOID as its
            // 16-character string.
            Assert.Equal(88L, vSent["inserialno"]);
            Assert.Equal("1201090000000011", vSent["icclientboid"]);
        }
    }
}
