/*
 * Checks the detailed client pledge report: pledge rows come back filtered by branch. The quantity
 * is also spelled out in words.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class RptClientPledgeInformationBLLTests
    {
        [Fact]
        public void GetClientPledgeInformationDataListsTheClientsPledgesWithTheQuantityInWords()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("tblpledgedtl.npledgesequenceno, tblpledgedtl.cisincode", WideRow("CPLEDGORBOID,CCLIENTNAME,DDATEOFPLEDGE,NPLEDGESEQUENCENO,CISINCODE,CISINSHORTNAME,CPLEDGEEBOID,CBRANCHCODE,CFAMILYCODE,CGROUPCODE,Cldclientcode,DPLEDGEEXPDATE,CPLEDGESUBTYPE,NQUANTITY,NPLEDGEVALUE,NUNPLEDGEQUANTITY,NUNPLEDGEVALUE,NCONFISCATEQUANTITY,NCONFISCATEVALUE,NBALQTY,NBALVALUE",
                "CPLEDGORBOID", "1201234500000001", "DDATEOFPLEDGE", new DateTime(2026, 9, 1), "DPLEDGEEXPDATE", new DateTime(2027, 9, 1), "NPLEDGESEQUENCENO", 77,
                "NQUANTITY", 120.0, "NUNPLEDGEQUANTITY", 20.0, "NBALQTY", 100.0));

            ListContainer vReply = Unpack<ListContainer>(new RptClientPledgeInformationBLL(User()).GetClientPledgeInformationData(
                new RptClientPledgeInformationParam { NFIRMNUMBER = 1, CBRANCHCODE = "B01", ISDetails = true }));

            RptClientPledgeInformationSC vPledge = Assert.Single((List<RptClientPledgeInformationSC>)vReply[0]);
            Assert.Equal(77, vPledge.NPLEDGESEQUENCENO);
            Assert.Equal(100.0, vPledge.NBALQTY);
            // "One Hundred Twenty" comes from NQUANTITY (120), not from the balance of 100.
            Assert.Equal("One Hundred Twenty", vPledge.QtyInWord);
            // With the branch code in the request, the SQL gets an equality filter on the client
            // master's branch code.
            Assert.Contains("tblclmast.cbranchcode='B01'", Sent("tblpledgedtl.npledgesequenceno, tblpledgedtl.cisincode").CommandText);
        }
    }
}
