/*
 * Checks that saving an SMS message sends the firm number, action flag, output type and message
 * text to SP_smsdetails. The procedure's message comes back without its "OK " marker.
 */
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class SMSMessageMasterBLLTests
    {
        [Fact]
        public void SaveSMSMessageMasterSendsTheMessageOfTheOutputType()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("SP_smsdetails").Out("ocresult", "OK Message saved");
            SMSMessageMasterSC vMessage = new SMSMessageMasterSC { NFIRMNUMBER = 1, NSMSOUTPUTTYPE = 4, CSMSMESSAGE = "Your instruction is executed" };

            // "U" is sent unchanged as the action parameter Icuact.
            string vResult = new SMSMessageMasterBLL(User()).SaveSMSMessageMaster(vMessage, "U");

            Assert.Equal("Message saved", vResult);
            LoggedCommand vCall = Sent("SP_smsdetails");
            Assert.Equal(1, vCall["Infirmnumber"]);
            Assert.Equal("U", vCall["Icuact"]);
            // The output type goes as the integer given, 4 here.
            Assert.Equal(4, vCall["Insmsoutputtype"]);
            Assert.Equal("Your instruction is executed", vCall["Icsmsmessage"]);
        }
    }
}
