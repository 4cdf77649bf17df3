/*
 * Tests GetScanDetails, which calls sp_getsignrecords with the given option. It answers the BOs to
 * scan and their authorised signatories as the container's first two entries. When the BO table is
 * empty, both entries are null even though signatory rows are answered.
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
    public class ScanBOCorporateHUFBLLTests
    {
        [Fact]
        public void GetScanDetailsListsTheBOsToScanWithTheirSignatories()
        {
            OracleStandIn.Reset();
            // One BO with two signatories, all carrying the BO's id in CCLIENTBOID.
            OracleStandIn.Answer("sp_getsignrecords",
                Table("CDPINTERNALREFERENCENO,CCLIENTBOID,CCLIENTNAME,DACCOUNTOPENINGDATE",
                    Row("REF-17", "1201090000000033", "Contoso Traders Pvt Ltd", new DateTime(2026, 3, 9))),
                Table("CASNAME,NASNUMBER,CCLIENTBOID",
                    Row("Meera Iyer", 1, "1201090000000033"), Row("Arjun Iyer", 2, "1201090000000033")));

            ListContainer vReply = Unpack<ListContainer>(new ScanBOCorporateHUFBLL(User()).GetScanDetails(1, "C"));

            ScanBOSC vBO = Assert.Single((List<ScanBOSC>)vReply[0]);
            Assert.Equal("REF-17", vBO.CDPINTERNALREFERENCENO);
            Assert.Equal(new DateTime(2026, 3, 9), vBO.DACCOUNTOPENINGDATE);
            Assert.Equal(new[] { "Meera Iyer", "Arjun Iyer" }, ((List<BOAutorisedSignatorySC>)vReply[1]).ConvertAll(s => s.CASNAME));
            // The option argument, "C" here, is sent as icoption.
            Assert.Equal("C", Sent("sp_getsignrecords")["icoption"]);
        }

        [Fact]
        public void GetScanDetailsReadsNoSignatoriesWithoutBOs()
        {
            OracleStandIn.Reset();
            // The BO table has columns but no rows.
            OracleStandIn.Answer("sp_getsignrecords",
                Table("CDPINTERNALREFERENCENO,CCLIENTBOID,CCLIENTNAME,DACCOUNTOPENINGDATE"),
                Table("CASNAME,NASNUMBER,CCLIENTBOID", Row("Meera Iyer", 1, "1201090000000033")));

            ListContainer vReply = Unpack<ListContainer>(new ScanBOCorporateHUFBLL(User()).GetScanDetails(1, "H"));

            Assert.Null(vReply[0]);
            // With no BOs, the signatory table is not read, so entry 1 is null as well.
            Assert.Null(vReply[1]);
        }
    }
}
