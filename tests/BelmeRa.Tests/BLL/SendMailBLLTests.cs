/*
 * Checks how SendMailBLL fails on a mail server it cannot reach; each test points at port 1 on the
 * loopback address. The SmtpSection overload returns false and writes the error to the error log.
 * The SmtpSetting overload returns a reason instead of "Send". An attachment path that climbs out
 * of its folder throws UnauthorizedAccessException.
 */
using System;
using System.IO;
using System.Net.Configuration;
using BelmeRa.Model;
using BLL;
using Xunit;

namespace BelmeRa.Tests.BLL
{
    public class SendMailBLLTests
    {
        [Fact]
        public void SendEmailLogsAMailThatCannotBeSentAndAnswersFalse()
        {
            SmtpSection vSmtp = new SmtpSection();
            vSmtp.Network.Host = "127.0.0.1";
            // Port 1 on the loopback address is expected to refuse the connection, so the send
            // fails.
            vSmtp.Network.Port = 1;
            // A fresh GUID makes the subject unique to this run.
            string vSubject = "Bill " + Guid.NewGuid().ToString("N");
            string vLog = ErrorBLL.ErrorLogPath();
            // The log's length before the call, 0 when there is no log yet. Only text written
            // after it is read, so entries from earlier runs cannot satisfy the checks.
            long vLogged = File.Exists(vLog) ? new FileInfo(vLog).Length : 0;

            bool vSent = new SendMailBLL().SendEmail(new EmailSC { EmailAddressTo = "client@contoso.example", EmailSubject = vSubject, EmailBody = "Your bill" }, vSmtp);

            Assert.False(vSent);
            string vNewLog = File.ReadAllText(vLog).Substring((int)vLogged);
            Assert.Contains("SendMailError : Message :- ", vNewLog);
            Assert.Contains("User Id         : No User", vNewLog);
        }

        [Fact]
        public void SendEmailWithSmtpSettingsAnswersWhyTheMailWasNotSent()
        {
            SmtpSetting vSmtp = new SmtpSetting { CHOSTNAME = "127.0.0.1", NPORTNO = 1, CHOSTEMAILID = "dp@contoso.example" };

            string vReply = new SendMailBLL().SendEmail(new EmailSC { EmailAddressTo = "client@contoso.example", EmailSubject = "Bill", EmailBody = "Your bill" }, vSmtp, true);

            // A failed send returns text other than "Send".
            Assert.NotEqual("Send", vReply);
        }

        [Fact]
        public void SendEmailRefusesAnAttachmentOutsideItsFolder()
        {
            SmtpSetting vSmtp = new SmtpSetting { CHOSTNAME = "127.0.0.1", NPORTNO = 1, CHOSTEMAILID = "dp@contoso.example" };

            // The fourth argument is true and the attachment path climbs three folders up.
            Assert.Throws<UnauthorizedAccessException>(() => new SendMailBLL().SendEmail(
                new EmailSC { EmailAddressTo = "client@contoso.example", EmailSubject = "Bill", EmailAttachment = "../../../secret" }, vSmtp, false, true));
        }
    }
}
