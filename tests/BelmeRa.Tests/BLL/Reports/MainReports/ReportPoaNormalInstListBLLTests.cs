/*
 * Checks the POA normal-instruction report for on-market responses. A parameter query runs first,
 * and then an instruction query filtered by CM ID. Each instruction row lands in a nested
 * SuccessResponceList under a single report entry. The method also writes the signed-in login into
 * the criteria object it was given.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class ReportPoaNormalInstListBLLTests
    {
        [Fact]
        public void GetDataForPoaNormalReportListsTheOnMarketPoaInstructionsWithTheirCm()
        {
            DateTime vDay = new DateTime(2026, 11, 3);
            OracleStandIn.Reset();
            // This answers the parameter query for the last closing rate and the face value. Both
            // flags are "N" here.
            OracleStandIn.Answer("nvl(TBLCDSLPARAMETER.cgetlastclrate,'N') as cgetlastclrate", Table("cgetlastclrate,cgetfacevalue", Row("N", "N")));
            OracleStandIn.Answer("TBLCDSLEXCH group by TBLCDSLEXCH.nexchangeid", Table("CSETTLEMENTTYPE,CSERIALNO,DDATEOFISSUE,DEXECUTIONDATE,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,NQUANTITY,NQTYPASS,NQTYDIFF,CINSTRUCTIONREFERENCENO,CEXCHANGEID,CCMID,CEXCTDESC",
                Row("NR", "AB0001", vDay, vDay, "1201234500000001", "Asha Rao", "INE001A01036", "ACME", 100.0, 60.0, 40.0, "REF1", "11", "CM01", "BSE")));
            RPOANormalInstListSC vCriteria = new RPOANormalInstListSC { NFIRMNUMBER = 1, NFILETYPE = (int)POAFileType.POA, CCMID = "CM01" };

            ListContainer vReply = Unpack<ListContainer>(new ReportPoaNormalInstListBLL(User()).GetDataForPoaNormalReport(vCriteria, "POA-MARKET RESPONSE"));

            // There are two levels: one report entry, and inside it one instruction in
            // SuccessResponceList.
            SuccessResponseSC vInstruction = Assert.Single(Assert.Single((List<ReportPOANormalInstListSC>)vReply[0]).SuccessResponceList);
            Assert.Equal("CM01", vInstruction.CCMID);
            // The label "CM ID" is set by the report. It does not come from a column of the
            // answer.
            Assert.Equal("CM ID", vInstruction.CLBLPOALIST);
            // The quantity difference is taken from the row as given (100 minus 60 is 40). It is
            // not recomputed.
            Assert.Equal(40.0, vInstruction.NQTYDIFF);
            // The exchange description column CEXCTDESC ends up in CEXCHANGECODE.
            Assert.Equal("BSE", vInstruction.CEXCHANGECODE);
            // The call writes the login into vCriteria.UserName, so the caller's own object is
            // changed.
            Assert.Equal(Login, vCriteria.UserName);
            Assert.Contains("TBLCDSLONMARKET.ccmid = 'CM01'", Sent("TBLCDSLEXCH group by TBLCDSLEXCH.nexchangeid").CommandText);
        }
    }
}
