/*
 * Checks that SaveTranEmailBodyDetailsBLL passes a report's code, subject and body to
 * sp_saveTranEmailBody. It also checks that an ocresult out value of OK comes back as an empty
 * message list. The reply is unpacked into a ListContainer whose first item holds those messages,
 * and Sent reads back the parameters logged for the call.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class SaveTranEmailBodyDetailsBLLTests
    {
        [Fact]
        public void SaveTranEmailBodyDetailsStoresTheReportsSubjectAndBody()
        {
            // Reset runs before the answer is scripted so that Sent finds this test's call and not
            // one left by an earlier test.
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryutils.sp_saveTranEmailBody").Out("ocresult", "OK");

            ListContainer vReply = Unpack<ListContainer>(new SaveTranEmailBodyDetailsBLL(User()).SaveTranEmailBodyDetails(
                new EmailTranBodySC { NFIRMNUMBER = 1, NREPORTCODE = 12, CREPORTSUBJECT = "Your holding", CREPORTBODY = "Dear client, your holding is attached." }));

            Assert.Empty((List<string>)vReply[0]);
            LoggedCommand vCall = Sent("sp_saveTranEmailBody");
            // The report number is compared through Convert.ToInt64, so the check holds whatever
            // numeric type the parameter was bound as.
            Assert.Equal(12L, System.Convert.ToInt64(vCall["inreportno"]));
            Assert.Equal("Your holding", vCall["icsubject"]);
            Assert.Equal("Dear client, your holding is attached.", vCall["icemailbody"]);
        }
    }
}
