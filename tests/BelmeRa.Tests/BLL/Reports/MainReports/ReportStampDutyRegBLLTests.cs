/*
 * Checks that the stamp duty register returns stamp duty both as charged by the depository and as
 * billed, taken straight from one query. The query is filtered by firm and by a date range written
 * day first. WideRow sets only the named columns of the long column list, with values in name and
 * value pairs.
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
    public class ReportStampDutyRegBLLTests
    {
        [Fact]
        public void GetDataForStampDutyRegListsTheStampDutyAsChargedAndAsBilled()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Ctrantypedescription", WideRow("CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CFAMILYCODE,CGROUPCODE,CLDCLIENTCODE,CTRANTYPEDESCRIPTION,DTRANSACTIONDATE,CTRANSACTIONTYPE,CISINCODE,CISINSHORTNAME,NCDSLTRANSACTIONNO,CCOUNTERSETTLEMENTID,NCDSLTRADENO,CTRANSACTIONSTATUSCODE,CTRANSACTIONCODE,NFEESCODE,NBACKCONDAMT,NBILLNUMBER,NBACKBILLCONDAMT,NBACKbillSTAMPDUTY,NBACKBILLSTPERT,NCDSLCONDAMT,NCDSLSTAMDUTY,NCDSLSTAMPDUTYRATE,CTRANSACTIONBILLED,CNEWFEESDESCRIPTION,CCDSLTRANTYPE",
                "CCLIENTBOID", "1201234500000001", "DTRANSACTIONDATE", new DateTime(2026, 11, 3), "NCDSLCONDAMT", 100000.0, "NCDSLSTAMDUTY", 15.0, "NBACKbillSTAMPDUTY", 15.0, "NBACKBILLSTPERT", 0.015, "NCDSLTRANSACTIONNO", 40000));

            ListContainer vReply = Unpack<ListContainer>(new ReportStampDutyRegBLL(User()).GetDataForStampDutyReg(
                new ReportStampDutyRegisterSCParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 11, 1), DTODATE = new DateTime(2026, 11, 30) }, WindowType.ReportStampDutyReg));

            ReportStampDutyRegisterSC vRow = Assert.Single((List<ReportStampDutyRegisterSC>)vReply[0]);
            Assert.Equal(15.0, vRow.NCDSLSTAMDUTY);
            Assert.Equal(15.0, vRow.NBACKBILLSTAMPDUTY);
            Assert.Equal(0.015, vRow.NBACKBILLSTPERT);
            // The transaction number is given and expected as an int, 40000.
            Assert.Equal(40000, vRow.NCDSLTRANSACTIONNO);
            string vSql = Sent("Ctrantypedescription").CommandText;
            Assert.Contains("and t.nfirmnumber = 1", vSql);
            // The start date 1 November 2026 is written as '01/11/2026' and compared with >=.
            Assert.Contains("t.dtransactiondate >= to_date('01/11/2026'", vSql);
        }
    }
}
