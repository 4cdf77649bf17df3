/*
 * Checks ImportJVFile. A CSV file in an upload folder goes to the multi-line import procedure, and
 * its rows come back as lines with the failed ones first, together with the result message. A file
 * with another extension is refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class BulkJVImportBLLTests
    {
        /// <summary>
        /// These are the columns of the import result table that both tests answer with.
        /// </summary>
        private const string Columns = "CVOUCHERNUMBER,DJVDATE,CACCOUNTCODE,NDEBITAMOUNT,NCREDITAMOUNT,CBRANCHCODE,CDEBITCREDIT,CJVDESCRIPTION,CSTATUS";

        [Fact]
        public void ImportJVFileImportsTheUploadedFileAndListsFailedLinesFirst()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                // The file has two lines, and the second is for the account that the answer below
                // reports as failed.
                File.WriteAllText(Path.Combine(vFolder.Folder, "jv0430.csv"), "30/04/2026,C001,D,120.25,Interest\n30/04/2026,C999,C,120.25,Interest\n");
                OracleStandIn.Reset();
                GrantDba();
                // The rows come back with the success first, so the order that the test asserts
                // must come from the BLL.
                OracleStandIn.Answer("dpcdsl.pk_cashbankjournal.sp_bulkjvimport", Table(Columns,
                    Row("JV0010", new DateTime(2026, 4, 30), "C001", 120.25m, null, "HO", "D", "Interest", "Success"),
                    Row("JV0010", new DateTime(2026, 4, 30), "C999", null, 120.25m, "HO", "C", "Interest", "Un-Success : no account C999")))
                    .Out("ocresult", "OK 1 of 2 imported");

                ListContainer vReply = Unpack<ListContainer>(new BulkJVImportBLL(vFolder.User).ImportJVFile("JV", "10", "MULTI",
                    new BulkJVImportParam { NFIRMNUMBER = 1, CIMPORTFILENAME = "jv0430.csv", CFILEDIRECTORY = vFolder.Folder, CFINYEAR = "2026-2027" }));

                List<BulkJVImportSC> vLines = (List<BulkJVImportSC>)vReply[0];
                // The status "Un-Success : ..." is expected as U, and "Success" is expected as S.
                Assert.Equal(new[] { "U", "S" }, vLines.Select(l => l.CSTATUS));
                Assert.Equal("C999", vLines[0].CACCOUNTCODE);
                // A null NDEBITAMOUNT is expected to leave NDRAMOUNT null.
                Assert.Null(vLines[0].NDRAMOUNT);
                // The output "OK 1 of 2 imported" is expected back without its leading OK.
                Assert.Equal("1 of 2 imported", vReply[1]);
                LoggedCommand vCall = Sent("sp_bulkjvimport");
                Assert.Equal("jv0430.csv", vCall["icimportfilename"]);
                Assert.Equal("10", vCall["ijvnumber"]);
                // The upload folder given as CFILEDIRECTORY is expected to reach the procedure
                // unchanged.
                Assert.Equal(vFolder.Folder, vCall["icfiledirectory"]);
            }
        }

        [Fact]
        public void AJvFileTheImportCannotReadIsRefused()
        {
            OracleStandIn.Reset();
            GrantDba();
            // The single-line procedure is given an OK answer and a table with columns, so the
            // refusal does not come from a missing answer.
            OracleStandIn.Answer("dpcdsl.pk_cashbankjournal.sp_bulkjvsingleimport", Table(Columns)).Out("ocresult", "OK");

            CustomException vError = Assert.Throws<CustomException>(() => new BulkJVImportBLL(User()).ImportJVFile("JV", "10", "SINGLE",
                new BulkJVImportParam { NFIRMNUMBER = 1, CIMPORTFILENAME = "jv0430.txt", CFINYEAR = "2026-2027" }));

            // No file is written and the name ends in .txt, and the test expects the message
            // asking to check the file format.
            Assert.Contains("Please check file Format Again.", vError.Message);
        }
    }
}
