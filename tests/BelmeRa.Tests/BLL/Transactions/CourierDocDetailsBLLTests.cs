/*
 * Tests the courier document lookup, which runs in two steps. It first reads the distinct lot
 * numbers that match the filter, then loads that lot's rows by lot number and writes the lot and
 * courier name back to the request passed by ref. If the filter matches several lots, the second
 * step is not run and the lots are named in the error.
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
    public class CourierDocDetailsBLLTests
    {
        [Fact]
        public void GetDataCourierDetailsLoadsTheLotOfThePodCode()
        {
            OracleStandIn.Reset();
            // The first step finds a single lot, 12.
            OracleStandIn.Answer("distinct nlotno from TBLCDSLCOURIERDOC", Table("NLOTNO", Row(12L)));
            // The second step's text holds the lot number as a literal.
            OracleStandIn.Answer("TBLCDSLCOURIERDOC.NLOTNO=12",
                Table("NLOTNO,DENTRYDATE,CCOURIERCODE,CCOURIERNAME,CINOUTFLAG,NDOCUMENTCODE,CPODCODE,DPODSTATUSDATE,CREMARK,CSEARCHKEY,NPODSTATUS,CPODSTATUSREMARK,CTYPE,CTYPEID,DPODDATE",
                    Row(12L, new DateTime(2026, 12, 10), "BLUE", "Blue Dart", "O", 3, "POD-55", null, "welcome kit", "1201234500000001", 1, "", "C", "1201234500000001", new DateTime(2026, 12, 11))));
            var vRequest = new CourierDocDetailsParamSC { NFIRMNUMBER = 1, CSEARCHBY = "POD", CFILTERCODE = "POD-55" };

            ListContainer vReply = Unpack<ListContainer>(new CourierDocDetailsBLL(User()).GetDataCourierDetails(ref vRequest));

            CourierDocDetailsSC vDocument = Assert.Single((List<CourierDocDetailsSC>)vReply[0]);
            Assert.Equal("POD-55", vDocument.CPODCODE);
            // A null POD status date stays null on the model.
            Assert.Null(vDocument.DSTATUSDATE);
            // The request, passed by ref, is updated with the lot number and the courier name.
            Assert.Equal(12L, vRequest.nlotno);
            Assert.Equal("Blue Dart", vRequest.CFROMDESC);
            // The POD code is bound as the first parameter of the lot query.
            Assert.Equal("POD-55", Sent("distinct nlotno").Parameters[0].Value);
        }

        [Fact]
        public void GetDataCourierDetailsNamesTheLotsWhenTheSearchKeyIsInSeveral()
        {
            OracleStandIn.Reset();
            // The search key matches lots 12 and 15.
            OracleStandIn.Answer("distinct nlotno from TBLCDSLCOURIERDOC", Table("NLOTNO", Row(12L), Row(15L)));
            var vRequest = new CourierDocDetailsParamSC { NFIRMNUMBER = 1, CSEARCHBY = "Key", CFILTERCODE = "1201234500000001" };

            CustomException vError = Assert.Throws<CustomException>(() => new CourierDocDetailsBLL(User()).GetDataCourierDetails(ref vRequest));

            // The message ends with the lots joined by ", ".
            Assert.EndsWith("12, 15", vError.Message);
            // A search by key filters on CSEARCHKEY through the cfiltercode bind.
            Assert.Contains("TBLCDSLCOURIERDOC.CSEARCHKEY=:cfiltercode", Sent("distinct nlotno").CommandText);
            // With more than one lot, the rows query is never sent.
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("TBLCDSLCOURIERDOC.NLOTNO="));
        }
    }
}
