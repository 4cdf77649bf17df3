/*
 * Checks two calls of ExternalMarginPledgeBLL. ExternalMPGetBOName looks up a pledgor BO id and
 * returns its trading codes, its name from the ocresult output and its holdings.
 * GetExternalMarginPledgeDetails reads six result tables and uses the execution date as the
 * receipt date when none came back.
 */
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class ExternalMarginPledgeBLLTests
    {
        [Fact]
        public void ExternalMPGetBONameGivesThePledgorsNameTradingCodesAndHoldings()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("DPCDSL.PK_MARGINPLEDGE.sp_getextboname",
                    Table("NEXCHANGEID,CUCC,CSEGMENTCODE,CCMID,CTMID,NCCID", Row(1, "UCC01", "CM", "CM9", "TM4", 2)),
                    Table("CISINCODE,CISINSHORTNAME,NHOLDINGQTY,NCLOSINGRATE,NVALUE", Row("INE000A01001", "CONTOSO", null, 25.0, 0.0)))
                .Out("ocresult", "Asha Rao");

            ListContainer vReply = Unpack<ListContainer>(new ExternalMarginPledgeBLL(User()).ExternalMPGetBOName(1, "1201234500000001"));

            UCCClientInfoSC vCode = Assert.Single((List<UCCClientInfoSC>)vReply[0]);
            // NEXCHANGEID comes back as the integer 1 and is stored as the string "1" in
            // CEXCHANGEID.
            Assert.Equal("1", vCode.CEXCHANGEID);
            Assert.Equal("UCC01", vCode.CUCC);
            // Slot 1 is the bare name string from the ocresult output, not an object.
            Assert.Equal("Asha Rao", vReply[1]);
            ExternalMarginPledgeHoldingSC vHolding = Assert.Single((List<ExternalMarginPledgeHoldingSC>)vReply[2]);
            // A null NHOLDINGQTY cell must stay null in the holding row.
            Assert.Null(vHolding.NHOLDINGQTY);
            // Every logged call to sp_getextboname, however many there are, must carry the BO id
            // passed in.
            var vCalls = OracleStandIn.Log.Where(c => c.CommandText.Contains("sp_getextboname")).ToList();
            Assert.NotEmpty(vCalls);
            Assert.All(vCalls, c => Assert.Equal("1201234500000001", c["icclientboid"]));
        }

        // A pledge whose details carry no receipt date shows its execution date instead.
        [Fact]
        public void GetExternalMarginPledgeDetailsTakesTheExecutionDateWhenNoReceiptDateCameBack()
        {
            OracleStandIn.Reset();
            // The fourth table holds the pledge row, built from the named column list with only
            // three values given, so no receipt date arrives. The other tables have no rows.
            OracleStandIn.Answer("sp_getextpledgedata", Table("CPLEDGETYPE"), Table("CPLEDGESUBTYPE"), Table("CCLIENTBOID"),
                Rows("DPLEDGESETUPDATE,CPLEDGECODE,CPLEDGORBOID,CPLEDGEEBOID,DPLEDGEEXECDATE,DPLEDGEEXPDATE,CAGREEMENTNO,CSECURITYTYPE,CCLIENTNAME,CPLEDGESUBCODE,CPLEDGETYPE,CPLEDGESUBTYPE,CSTATUSFLAG,CMAKER,NPLEDGESEQUENCENO,NFIRMNUMBER,CCHECKER,CPLEDGEENAME,PLACCEPTREJECT,CLOCKINID,NSERIALNO",
                    new { CPLEDGORBOID = "1201234500000001", DPLEDGEEXECDATE = new System.DateTime(2026, 5, 4), NSERIALNO = 7L }),
                Table("CISINCODE"), Table("CISINCODE"), Table("CUCC"));

            ListContainer vReply = Unpack<ListContainer>(new ExternalMarginPledgeBLL(User()).GetExternalMarginPledgeDetails(new ExternalMarginPledgeParam { FirmNumber = 1, SerialNo = 7 }));

            // Slot 1 holds the pledge details, and its receipt date must equal the execution date
            // scripted above.
            Assert.Equal(new System.DateTime(2026, 5, 4), ((ExternalMarginPledgeDetailsSC)vReply[1]).DDATEOFRECEIPT);
        }
    }
}
