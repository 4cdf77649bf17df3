/*
 * Tests the bill generation flow in the order a caller follows it. The missing-data check runs
 * first, then SaveBillData, which sends the AMC creation procedure and the regeneration procedure.
 * The test checks the status list, the messages, and the period dates that were sent as dd/mm/yyyy
 * text.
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
    public class BillDataBLLTests
    {
        /// <summary>
        /// The status columns are shared by the AMC creation answer and the regeneration answer.
        /// </summary>
        private const string StatusColumns = "CFROMDATE,CTODATE,CCLIENTBOID,CCLIENTNAME,CBILLNUMBER,CREMARK,NDIFFAMT,NNEWBILLAMT,NOLDBILLAMT,CSTATUS";

        [Fact]
        public void SaveBillDataGeneratesTheBillsFromTheAmcStartDateWhenNoBillDataIsMissing()
        {
            OracleStandIn.Reset();
            GrantDba();
            // AMC creation answers with one status row, an empty fee table and a third table, plus
            // a result message and a file name.
            OracleStandIn.Answer("dpcdsl.pk_billgennewSLBO.sp_amccreation",
                Table(StatusColumns, Row("01/12/2026", "31/12/2026", "1201234500000001", "Asha Rao", "AMC1", "AMC done ", 0.0, 300.0, 0.0, "S")),
                Table("CROWID,DTRANSACTIONDATE,CCLIENTBOID,CISINCODE,NFEESCODE,NQUANTITY,CNEWFEESDESCRIPTION,NRATE,NBILLNUMBER"),
                Table("X"))
                .Out("ocresult", "01-DEC-26 AMC created").Out("ofilea", "amc.txt");
            // Regeneration answers with two status rows, a G row and then an S row.
            OracleStandIn.Answer("dpcdsl.pk_billgennewSLBO.sp_regen",
                Table(StatusColumns,
                    Row("01/12/2026", "31/12/2026", "1201234500000001", "Asha Rao", "B1", "Billed", 0.0, 450.0, 0.0, "G"),
                    Row("01/12/2026", "31/12/2026", "1201234500000002", "Ravi Rao", "B2", "Billed", 0.0, 120.0, 0.0, "S")),
                Table("X"))
                .Out("ocresult", "Bills generated");
            var vRequest = new BillGenerationParamSC { NFIRMNUMBER = 1, NFLAG = 23, CUCACT = "I", nBillFrequency = 1, dBillEndDate = new DateTime(2026, 12, 31), dBillGenDate = new DateTime(2026, 12, 31), dFinEndDate = new DateTime(2027, 3, 31), dBillPostDate = new DateTime(2026, 12, 31) };
            // The check answers with three empty tables and ocheck "N", meaning no data is
            // missing.
            OracleStandIn.Answer("dpcdsl.pk_billGenCheck.sp_BillCheckDataforMissData", Table("CACCODE"), Table("CISINCODE"), Table("CCLIENTBOID"))
                .Out("ocresult", "No data missing").Out("ocheck", "N");

            ListContainer vCheck = Unpack<ListContainer>(new BillDataBLL(User()).GetBillCheckDataforMissData(vRequest));
            // The fourth element of the reply holds five strings: the result message, the check
            // flag, and three empty strings.
            Assert.Equal(new[] { "No data missing", "N", "", "", "" }, (List<string>)vCheck[3]);
            // The bill date is sent as dd/mm/yyyy text.
            Assert.Equal("31/12/2026", Sent("sp_BillCheckDataforMissData")["icbilldate"]);

            ListContainer vReply = Unpack<ListContainer>(new BillDataBLL(User()).SaveBillData(vRequest));

            var vStatuses = (List<ClientStatusSC>)vReply[0];
            // Each status is joined to its remark as "status-remark". The S row comes before the G
            // row, which is the reverse of the returned row order, and the AMC status row is not
            // in the list.
            Assert.Equal(new[] { "S-Billed", "G-Billed" }, vStatuses.ConvertAll(s => s.CSTATUS));
            // The second element of the reply is a list of strings whose fourth entry is the
            // regeneration result.
            Assert.Equal("Bills generated", ((List<string>)vReply[1])[3]);
            // The third element holds the same from-date that is sent to sp_regen as idfromdt.
            Assert.Equal(new DateTime(2026, 12, 1), (DateTime)vReply[2]);
            // The fourth element is converted to Int64 and is expected to be zero.
            Assert.Equal(0L, Convert.ToInt64(vReply[3]));
            LoggedCommand vRegen = Sent("sp_regen");
            Assert.Equal("01/12/2026", vRegen["idfromdt"]);
            Assert.Equal("31/12/2026", vRegen["idtodt"]);
            // AMC creation receives the bill end date as its to-bill date.
            Assert.Equal("31/12/2026", Sent("sp_amccreation")["idtobilldate"]);
        }
    }
}
