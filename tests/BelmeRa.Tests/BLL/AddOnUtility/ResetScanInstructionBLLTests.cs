/*
 * Checks that GetResetScanInstructionDetails reads sp_getInstformrecords for a file type and start
 * date, and splits each serial into a slip prefix and a number.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class ResetScanInstructionBLLTests
    {
        [Fact]
        public void GetResetScanInstructionDetailsSplitsTheSerialIntoSlipAndNumber()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_scansignatures.sp_getInstformrecords",
                Table("CFILETYPE,NFILETYPE,DINSTDATE,CSERIALNO,CSTATUSFLAG,CFILENAME,NFILESIZE,NPAGES", Row("Instruction", 2m, new DateTime(2026, 4, 29), "DIS 0004512", "S", "dis4512.tif", 20480m, 2m)));

            ListContainer vReply = Unpack<ListContainer>(new ResetScanInstructionBLL(User()).GetResetScanInstructionDetails(
                new ResetScanInstructionSC { NFIRMNUMBER = 1, NFILETYPE = 2, DFROMDATE = new DateTime(2026, 4, 1) }));

            ResetScanInstructionSC vScan = Assert.Single((List<ResetScanInstructionSC>)vReply[0]);
            // "DIS 0004512" splits at the space: "DIS" goes to CSLIPNO, and "0004512" parses to
            // 4512 with the leading zeros dropped.
            Assert.Equal("DIS", vScan.CSLIPNO);
            Assert.Equal(4512, vScan.NSERIALNO);
            // The decimal page count 2 becomes the whole number 2.
            Assert.Equal(2, vScan.NPAGES);
            LoggedCommand vCall = Sent("sp_getInstformrecords");
            Assert.Equal("01/04/2026", vCall["icfromdateofissue"]);
            // DTODATE is left unset, so ictodateofissue must go out empty, as null or DBNull, not
            // as date text.
            Assert.True(vCall["ictodateofissue"] == null || vCall["ictodateofissue"] == DBNull.Value);
        }
    }
}
