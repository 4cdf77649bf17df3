/*
 * Checks both reconciliation BLLs. RecoTranHoldingDP57BLL compares transaction balances with
 * holdings through sp_comparedp57dpm3 and adds statistics for each DP listed in its second cursor.
 * RecoTranHoldingDPM3BLL lists back-office and CDSL holdings row by row through
 * sp_dpm3comparision. Both send the compare date as dd/mm/yyyy text.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using BLL;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL
{
    public class RecoTranHoldingBLLTests
    {
        [Fact]
        public void RecoTranHoldingDp57ReconcilesBalancesAndCountsMatchesPerDp()
        {
            OracleStandIn.Reset();
            // Three rows have a difference of 0 and one row differs by 50 with a null holding. The
            // second table lists the single DP the statistics are grouped under.
            OracleStandIn.Answer("sp_comparedp57dpm3",
                Table("ndpid,cclientboid,cclientname,cisincode,cisinshortname,NTRANBALANCE,NHOLDINGQTY,NDIFFERENCE",
                    Row(12345L, "1201234500000001", "Asha Rao", "INE000A01001", "CONTOSO", 100.0, 100.0, 0.0),
                    Row(12345L, "1201234500000002", "Ravi Rao", "INE000A01001", "CONTOSO", 50.0, null, 50.0),
                    Row(12345L, "1201234500000003", "Mira Das", "INE000B01002", "NORTHWND", 10.0, 10.0, 0.0),
                    Row(12345L, "1201234500000004", "Ian Roy", "INE000B01002", "NORTHWND", 5.0, 5.0, 0.0)),
                Table("nDpId", Row(12345L)));

            // The date travels as text and is bound unchanged as ccomparedate.
            ListContainer vReply = Unpack<ListContainer>(new RecoTranHoldingDP57BLL(User()).getRecoTranHoldingDp57(1, "18/12/2026"));

            var vDetails = (List<RecoTranHoldingDP57SC>)vReply[0];
            Assert.Equal(4, vDetails.Count);
            // A null holding quantity stays null on the detail row.
            Assert.Null(vDetails[1].nholdingqty);
            RecoTranHoldingStatistics vStatistics = Assert.Single((List<RecoTranHoldingStatistics>)vReply[1]);
            Assert.Equal(4, vStatistics.ntotalrecords);
            // Of the 4 rows, 3 match and 1 does not, giving 3/4 = 75% successful and 1/4 = 25%
            // unsuccessful.
            Assert.Equal(3, vStatistics.nsuccessfulrecords);
            Assert.Equal(1, vStatistics.nunsuccessfulrecords);
            Assert.Equal(75.0, vStatistics.nsuccesspercent);
            Assert.Equal(25.0, vStatistics.nunsuccesspercent);
            Assert.Equal("18/12/2026", Sent("sp_comparedp57dpm3")["ccomparedate"]);
        }

        [Fact]
        public void RecoTranHoldingDpm3ListsTheBackOfficeAndCdslHoldingsSideBySide()
        {
            OracleStandIn.Reset();
            // Each row pairs the back-office side (file type 57) with the CDSL side (file type 3)
            // for one client and ISIN.
            OracleStandIn.Answer("sp_dpm3comparision",
                Table("cbackclientboid,cbackisincode,nbackholdqty,nbackholdtype,nbackfiletype,ccdslclientboid,ccdslisincode,ncdslholdqty,ncdslholdtype,ncdslfiletype",
                    Row("1201234500000001", "INE000A01001", 100, 1, 57, "1201234500000001", "INE000A01001", 90, 1, 3)));

            ListContainer vReply = Unpack<ListContainer>(new RecoTranHoldingDPM3BLL(User()).getRecoTranHoldingDpm3(1, "18/12/2026"));

            RecoTranHoldingDPM3SC vRow = Assert.Single((List<RecoTranHoldingDPM3SC>)vReply[0]);
            Assert.Equal(100, vRow.nbackholdqty);
            Assert.Equal(90, vRow.ncdslholdqty);
            // The same date text is bound here as idholdingdate.
            Assert.Equal("18/12/2026", Sent("sp_dpm3comparision")["idholdingdate"]);
        }
    }
}
