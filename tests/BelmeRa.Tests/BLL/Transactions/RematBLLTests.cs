/*
 * Checks that RematBLL.SaveRemat passes the request to sp_remat and returns a ListContainer
 * holding the recorded rows first and the procedure's ocresult second. The test also fixes how
 * request fields become parameters: the entry date goes out as day/month/year text, the receipt
 * moment as its day, month, year, hour, minute and second digits run together, intransaction as
 * zero, and no lock-in release date.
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
    public class RematBLLTests
    {
        [Fact]
        public void SaveRematAnswersTheRecordedRowsAndTheRequestNumber()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_remat",
                Table("CISINCODE,CISINSHORTNAME,NQUANTITY,CTRANSACTIONNO", Row("INE001A01036", "ACME LTD", 50.0, "RRN-7"))).Out("ocresult", "RRF0001");

            RematSC vRequest = new RematSC { CReqFormNo = "RRF0001", CCLIENTBOID = "1201090000000011", CISINCode = "INE001A01036", NQuantity = 50, CLockinStatus = "F", NTransaction = 99, DEntryDate = new DateTime(2026, 6, 1), DDATEOFRECEIPT = new DateTime(2026, 6, 1, 10, 30, 0) };
            ListContainer vReply = Unpack<ListContainer>(new RematBLL(User()).SaveRemat(new RematParamSC { NFirmNumber = 1, ICUACT = "I" }, vRequest));

            CommonResultSC vRecorded = Assert.Single((List<CommonResultSC>)vReply[0]);
            Assert.Equal("RRN-7", vRecorded.CTRANSACTIONNO);
            Assert.Equal("RRF0001", vReply[1]);
            LoggedCommand vSent = Sent("sp_remat");
            Assert.Equal("01/06/2026", vSent["identrydate"]);
            Assert.Equal(0, vSent["intransaction"]);
            // The coalesce lets either a null parameter or an explicit DBNull pass, so both read
            // as no release date.
            Assert.Equal(DBNull.Value, vSent["idlockinreleasedate"] ?? DBNull.Value);
            Assert.Equal("01062026103000", vSent["inDateofreceipt"]);
        }
    }
}
