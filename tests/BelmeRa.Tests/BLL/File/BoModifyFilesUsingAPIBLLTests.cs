/*
 * Checks the two sides of BoModifyFilesUsingAPIBLL. The first is listing a day's uploaded files
 * from sp_getuploadstatus. The second is querying an upload's status over HTTP. The listing test
 * primes one file row and checks the date and file code sent. The status test points every address
 * at port 1 on the local machine and checks the text handed back. That test also deletes the day's
 * error log, but only if the log was not there before.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using BLL.File;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    public class BoModifyFilesUsingAPIBLLTests
    {
        [Fact]
        public void GetBoModifyFilesDataListsTheFilesSentToTheDepositoryThatDay()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_cdslapiupload.sp_getuploadstatus",
                Table("DUPLOADDATE,NBATCHNUMBER,CFILENAME,CTOKENNUMBER,CACKNOWLEDGMENTID,CFILESTATUS,CRESPONSE,CRESPONSEFILE,CCDSLAPIREQKEY,CCDSLAPISTATUSURL,CCDSLAPIRESURL,CCDSLAPIREFURL",
                    Row(new DateTime(2024, 4, 2), 7L, "BOME0402.007", "TKN1", "ACK1", "Uploaded", " ", " ", "KEY", "https://status", "https://response", "https://refresh")));
            // NFIRMNUMBER is a string on this filter. The upload date and file code are the values
            // checked on the call below.
            var vFilter = new BoModifyFilesUsingAPISC { NFIRMNUMBER = "1", DUPLOADDATE = new DateTime(2024, 4, 2), CFILECODE = "BOME" };

            ListContainer vReply = Unpack<ListContainer>(new BoModifyFilesUsingAPIBLL(User()).GetBoModifyFilesData(vFilter));

            BoModifyFilesDetailsSC vFile = Assert.Single((List<BoModifyFilesDetailsSC>)vReply[0]);
            Assert.Equal(7L, vFile.NBATCHNUMBER);
            Assert.Equal("ACK1", vFile.CACKNOWLEDGMENTID);
            LoggedCommand vCall = Sent("sp_getuploadstatus");
            // The upload date is sent as dd/MM/yyyy text.
            Assert.Equal("02/04/2024", vCall["icuploaddate"]);
            Assert.Equal("BOME", vCall["icfilecode"]);
        }

        // With the depository's status address out of reach the job hands back the failure and
        // records no response.
        [Fact]
        public void CheckUploadStatusGivesTheFailureWhenTheStatusAddressCannotBeReached()
        {
            OracleStandIn.Reset();
            // Path of the day's message log, built from the base directory and today's date in
            // ddMMyyyy form. The failing call may write to this file.
            string vLog = AppDomain.CurrentDomain.BaseDirectory + "\\Log\\Err\\MessageLog_" + DateTime.Today.ToString("ddMMyyyy") + ".log";
            // Noting whether the log already existed lets the finally block delete only a file
            // this test created.
            bool vLogWasThere = File.Exists(vLog);
            try
            {
                // Every address points to port 1 on localhost, where no listener is expected, so
                // the status request fails.
                string vStatus = new BoModifyFilesUsingAPIBLL(User()).CheckUploadStatus("BOME0402.007", "0123456789ABCDEF", "TKN1",
                    "http://localhost:1/status", "http://localhost:1/response", "BOME0402.007", 12345, 1, "ACK1", "02/04/2024", "BOME",
                    "0123456789ABCDEF", "http://localhost:1/status", "http://localhost:1/refresh", "http://localhost:1/response");

                // The failure is returned as text rather than thrown, and the empty command log
                // shows that nothing reached the database.
                Assert.StartsWith("Message :", vStatus.Trim());
                Assert.Empty(OracleStandIn.Log);
            }
            finally
            {
                if (!vLogWasThere && File.Exists(vLog))
                    File.Delete(vLog);
            }
        }
    }
}
