/*
 * Tests that GetReportMsgList maps each message row to LetterReportMessageSC in row order and
 * calls the procedure as a stored procedure. An empty filter object is enough for the call.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class LetterReportMessageBLLTests
    {
        [Fact]
        public void GetReportMsgListListsTheLetterMessages()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_getreportmsglist",
                Table("NCODE,CCODEDESC,CCODEDATA", Row(1, "Demat letter footer", "Please retain this letter."), Row(2, "Bill note", "Pay within 15 days.")));

            ListContainer vReply = Unpack<ListContainer>(new LetterReportMessageBLL(User()).GetReportMsgList(new LetterReportMessageSC()));

            var vMessages = (List<LetterReportMessageSC>)vReply[0];
            // The codes keep the cursor's row order: 1, then 2.
            Assert.Equal(new[] { 1, 2 }, vMessages.ConvertAll(m => m.NCODE));
            Assert.Equal("Pay within 15 days.", vMessages[1].CCODEDATA);
            // The name is sent as a stored procedure, not run as SQL text.
            Assert.Equal(System.Data.CommandType.StoredProcedure, Sent("sp_getreportmsglist").CommandType);
        }
    }
}
