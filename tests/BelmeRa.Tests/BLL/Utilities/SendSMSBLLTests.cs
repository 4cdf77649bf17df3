/*
 * Checks that GetSMSSendingResponse reads the rows of sp_smssenttodaysl into SendSMSDetailsSC
 * items, mapping the mobile number, the CDESC text as the response and the send date. It also
 * checks that the file name and the SMS type reach the procedure as vFileName and vSMSType.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class SendSMSBLLTests
    {
        [Fact]
        public void GetSMSSendingResponseGivesEachMessagesStatus()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.sp_smssenttodaysl",
                Table("CCLIENTBOID,CCLIENTNAME,CMOBILENUMBER,CSTATUS,CDESC,DSENDDATE,CUSER", Row("1201234500000001", "ASHA RAO", "9820000001", "S", "Delivered", new DateTime(2026, 4, 30), "CLERK")));

            List<SendSMSDetailsSC> vReply = Unpack<List<SendSMSDetailsSC>>(new SendSMSBLL(User()).GetSMSSendingResponse(1, "sms0430.csv", 2));

            SendSMSDetailsSC vMessage = Assert.Single(vReply);
            Assert.Equal("9820000001", vMessage.CMOBILENODETAIL);
            Assert.Equal("Delivered", vMessage.CSMSRESPONSE);
            Assert.Equal(new DateTime(2026, 4, 30), vMessage.DSENTDATE);
            LoggedCommand vCall = Sent("sp_smssenttodaysl");
            Assert.Equal("sms0430.csv", vCall["vFileName"]);
            // vSMSType is read through Convert.ToInt32, so the check holds whatever integer type
            // the parameter was bound as.
            Assert.Equal(2, Convert.ToInt32(vCall["vSMSType"]));
        }
    }
}
