/*
 * Exercises two paths of SendEmailBLL: loading the send-mail screen from the five result tables of
 * SP_GETSENDEMAILDETAILS, and SendMail for a client whose mail does not go out. Each test resets
 * the scripted Oracle answers first, then reads the parameters of the procedure calls back through
 * Sent. The second test runs inside an UploadFolder and writes a client's report file and a
 * sent-log line naming it. It then checks that the failure lands in an Emailstatus file whose name
 * is handed to sp_Wpfemail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class SendEmailBLLTests
    {
        /// <summary>
        /// One BO id is shared by the report file name, the sent-log line and the address
        /// dictionary, so all three refer to the same client.
        /// </summary>
        private const string Client = "1201234500000001";

        [Fact]
        public void GetSendMailDetailsGivesTheNotesCountsClientsReportsAndBranches()
        {
            OracleStandIn.Reset();
            // The tables are scripted in reply order (notes, totals, client rows, report types,
            // branches), and the BLL places them as items 0 to 4 of the ListContainer.
            OracleStandIn.Answer("dpcdsl.pk_executequeryutils.SP_GETSENDEMAILDETAILS",
                Table("CNOTES1", Row("Please find your statements attached.")),
                Table("NTOTALCLIENTS,NTOTALREPORTS", Row(1m, 3m)),
                Table("CCLIENTBOID,CCLIENTNAME,CSENDEMAIL,CBRANCHCODE,CFAMILYCODE,CEMAILADDRESS", Row(Client, "ASHA RAO", "y", "PUNE", "F01", "asha@contoso.example")),
                Table("NREPORTCODE,CREPORTNAME", Row(4m, "Holding Statement")),
                Table("CBRANCHCODE,BCODE", Row("PUNE", "PUNE - Pune"), Row("HO", "HO - Head Office")));

            ListContainer vReply = Unpack<ListContainer>(new SendEmailBLL(User()).GetSendMailDetails(1, "30/04/2026", "SendEmail"));

            Assert.Equal("Please find your statements attached.", ((SendMailSC)vReply[0]).CNOTES1);
            Assert.Equal(3, ((EmailStatSC)vReply[1]).NTOTALREPORTS);
            SendEmailClientSC vClient = Assert.Single((List<SendEmailClientSC>)vReply[2]);
            // Metadata is expected to be true for a row whose CSENDEMAIL is a lower-case y.
            Assert.True(vClient.Metadata);
            Assert.Equal("asha@contoso.example", vClient.CEMAILADDRESS);
            Assert.Equal("Holding Statement", Assert.Single((List<SendMailRptTypeSC>)vReply[3]).CREPORTNAME);
            // Branches are supplied PUNE first but expected HO first, so the BLL reorders them;
            // either the code or the BCODE text gives that order here, and CBRANCHNAME carries the
            // BCODE text.
            Assert.Equal(new[] { "HO - Head Office", "PUNE - Pune" }, ((List<BranchSelectionSC>)vReply[4]).Select(b => b.CBRANCHNAME));
            Assert.Equal("30/04/2026", Sent("SP_GETSENDEMAILDETAILS")["icsenddate"]);
        }

        [Fact]
        public void SendMailToAClientWhoseMailCannotBeSentLogsTheFailure()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                GrantDba();
                OracleStandIn.Answer("dpcdsl.Sp_sendemailnew").Out("ocresult", "OK emailsentlog.txt");
                OracleStandIn.Answer("dpcdsl.pk_executequeryutils.sp_getappsetting",
                    Table("CSMTPFROMEMAIL,CHOSTADDRESS,CHOSTUSERNAME,CHOSTPASSWORD,NPORT,CENABLESSL,CTOEMAILID,CDOMAINNAME",
                        Row("dp@contoso.example", "127.0.0.1", "dp", EncryptionUtility.Encrypt("mailsecret"), 1m, "N", "", "")));
                OracleStandIn.Answer("dpcdsl.pk_sendmailbranchwpf.sp_Wpfemail").Out("ocresult", " status loaded");
                File.WriteAllText(Path.Combine(vFolder.Folder, "holding-" + Client + ".txt"), "Holding of " + Client);
                // The sent-log line names the client in its second comma field and the report file
                // written just above in its eighth.
                File.WriteAllText(Path.Combine(vFolder.Folder, "emailsentlog.txt"), "1," + Client + ",a,b,c,d,e,holding-" + Client + ".txt\n");
                ListContainer vData = new ListContainer();
                // The dictionary maps the client's BO id to the mail address that later appears in
                // the status log.
                vData.AddCollection("SendEmail", "report rows", "client rows", new Dictionary<string, string> { { Client, "asha@contoso.example" } });
                SendMailSC vMail = new SendMailSC { NFIRMNUMBER = 1, COPTION = "SendEmail", CNOTES1 = "Statements attached", DTRANSACTIONFROMDATE = new DateTime(2026, 4, 1) };

                string vResult = new SendEmailBLL(vFolder.User).SendMail(new ServiceRequest { DataStream = SerializationHelper.Serialize(vData) }, vMail);

                // The result joins the sent-log name from Sp_sendemailnew with sp_Wpfemail's
                // message, with the leading OK and the surrounding spaces removed from each.
                Assert.Equal("emailsentlog.txtstatus loaded", vResult);
                SendBRFMEmailSC vSent = Assert.Single(vMail.SendBRFMEmailSC);
                Assert.Equal(Client, vSent.CBRFMCODE);
                // The status file is found by the Emailstatus part of its name; its line starts
                // with the BO id and a BoId tag, carries the address, and must not show the
                // SmtpClient type name.
                string vStatusLog = File.ReadAllText(Directory.GetFiles(vFolder.Folder, "*Emailstatus*").Single());
                Assert.StartsWith(Client + "|BoId|", vStatusLog);
                Assert.Contains("asha@contoso.example", vStatusLog);
                Assert.DoesNotContain("System.Net.Mail.SmtpClient", vStatusLog);
                // No zip named after the client may remain in the application base folder after
                // the failed send.
                Assert.DoesNotContain(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory), f => f.EndsWith(Client + ".zip"));
                // The from date reaches Sp_sendemailnew as day/month/year text with two-digit day
                // and month.
                Assert.Equal("01/04/2026", Sent("Sp_sendemailnew")["Idstartdate"]);
                // Only the status file's name, not its folder path, is passed to sp_Wpfemail, as
                // the value has to start with Emailstatus.
                Assert.StartsWith("Emailstatus", (string)Sent("sp_Wpfemail")["icfilename"]);
            }
        }
    }
}
