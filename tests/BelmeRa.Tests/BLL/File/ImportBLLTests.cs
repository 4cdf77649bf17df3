/*
 * Checks four paths through ImportBLL. The first is the signature import, which lists image files
 * in a text file and passes that file's name to the procedure. The second reads failed instruction
 * lines from a CSV by way of the log folder. The third maps demat execution rows, and the fourth
 * counts a large instruction import. Each test primes the procedure it expects and inspects the
 * slots of the returned ListContainer. The file-based tests use a temporary upload folder, and the
 * failed-instruction test also creates and removes the log folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using BLL.File;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    public class ImportBLLTests
    {
        [Fact]
        public void ImportFilesListsTheSignatureImagesInAFileImportsThemAndCountsTheSucceededOnes()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                GrantDba();
                // Two signature rows, one Succeeded and one Failed, followed by a counts row that
                // gives five for both totals.
                OracleStandIn.Answer("dpcdsl.pk_importcdslmasters.sp_impsigns",
                    Table("CCLIENTBOID,CCLIENTNAME,CDPINTERNALREFERENCENO,NSIGNATURENUMBER,CSIGNATUREFILENAME,CRECORDSTATUS,CREMARKS",
                        Row("1201234500000001", "A SHAH", "REF1", 1, "1201234500000001_SIGN1.JPG", "Succeeded", " "),
                        Row("1201234500000002", "B RAO", "REF2", 1, "1201234500000002_SIGN1.JPG", "Failed", "BO not found")),
                    Table("NTotalNoOfLines,NSucessfulNoOfLines", Row(5, 5)))
                    .Out("ocresult", "OK Signatures imported");
                // The image folder comes from the user's image upload path. It is created here so
                // the import finds the images in it.
                string vImages = vFolder.User.CUploadPathImg + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(vImages);
                File.WriteAllText(vImages + "1201234500000001_SIGN1.JPG", "image");
                File.WriteAllText(vImages + "1201234500000002_SIGN1.JPG", "image");
                // Names of 19 characters or less are not signature images.
                File.WriteAllText(vImages + "thumbs.db", "index");
                var vImport = new ImportParamSC { ImportType = WindowType.SignatureReceviedCircular, infirmnumber = 1, NDPID = 12345, icdptype = "C" };

                ListContainer vReply = Unpack<ListContainer>(new ImportBLL(vFolder.User).ImportFiles(vImport));

                // The statistics come from the signature rows, not from the counts set. There are
                // two rows in all and one Succeeded, although the second set says five and five.
                var vStats = (ImportStatsSC)vReply[0];
                Assert.Equal(2, vStats.NTOTALNOOFLINES);
                Assert.Equal(1, vStats.NSUCESSFULNOOFLINES);
                Assert.Equal(2, ((List<TempSignaturesSC>)vReply[1]).Count);
                // The OK prefix is removed, and the message comes back as a one-item list.
                Assert.Equal(new List<string> { "Signatures imported" }, vReply[2]);
                // Exactly one file is left in the upload folder: the list of image names, one per
                // line, with thumbs.db not in it.
                string vList = Assert.Single(Directory.GetFiles(vFolder.Folder));
                Assert.Equal(new[] { "1201234500000001_SIGN1.JPG", "1201234500000002_SIGN1.JPG" },
                    File.ReadAllText(vList).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(x => x));
                LoggedCommand vCall = Sent("sp_impsigns");
                // The import file name sent to the procedure is the tail of that list file's path.
                Assert.EndsWith((string)vCall["icimportfilename"], vList);
                // For signatures the option sent is BO, and the dp type is taken from icdptype.
                Assert.Equal("BO", vCall["icoption"]);
                Assert.Equal("C", vCall["icdptype"]);
            }
        }

        [Fact]
        public void GetFailedInstructionReadsTheFailedLinesThroughTheLogFolder()
        {
            // The log folder the job copies the file into and reads it from (one name under Linux).
            string vLog = AppDomain.CurrentDomain.BaseDirectory + "\\log\\";
            using (UploadFolder vFolder = new UploadFolder())
            {
                // The log folder is created before the call and removed in finally, together with
                // whatever the call copied into it.
                Directory.CreateDirectory(vLog);
                try
                {
                    // One CSV line whose fields the assertions read back: the first is the serial,
                    // the fifth the ISIN, the seventh the quantity, the ninth a dd-MM-yyyy date
                    // and the last the status.
                    File.WriteAllText(vFolder.Folder + "getfailedinstruction.csv",
                        "7,1201090000000011,A SHAH,CM01,INE000A01011,CONTOSO LTD,100,BO not found,04-05-2026,Failed\n");

                    ListContainer vReply = Unpack<ListContainer>(new ImportBLL(vFolder.User).GetFailedInstruction("ImportOnMarket"));

                    TempInstructionSC vLine = Assert.Single((List<TempInstructionSC>)vReply[0]);
                    Assert.Equal(7, vLine.NSERIALNO);
                    Assert.Equal("INE000A01011", vLine.CISINCODE);
                    Assert.Equal(100, vLine.NQUANTITY);
                    // The dd-MM-yyyy text 04-05-2026 is read day first, so the date is the fourth
                    // of May.
                    Assert.Equal(new DateTime(2026, 5, 4), vLine.DINSTDATE);
                    Assert.Equal("Failed", vLine.CRECORDSTATUS);
                }
                finally
                {
                    Directory.Delete(vLog, true);
                }
            }
        }

        [Fact]
        public void ImportFilesReadsTheEntryDateOfEachDematExecutionRow()
        {
            OracleStandIn.Reset();
            // Only the reference and the two dates are filled in the first set. The two
            // single-column X tables answer the further sets.
            OracleStandIn.Answer("dpcdsl.pk_importcdsltransactions.spreadlines",
                WideRow("CDRFNUMBER,DENTRYDATE,CCLIENTBOID,DDATEOFRECEIPT,CISINCODE,CCERTIFICATENUMBER,CCERTIFICATENUMBERTO,NQUANTITY,CFOLIONUMBER,CSTARTDISTINCTIVENO,CENDDISTINCTIVENO,CREMARKS,CSTATUS",
                    "CDRFNUMBER", "4501", "DENTRYDATE", new DateTime(2026, 11, 3), "DDATEOFRECEIPT", new DateTime(2026, 11, 2)),
                Table("X"), Table("X"))
                .Out("ocresult", "OK Demat imported");

            ListContainer vReply = Unpack<ListContainer>(new ImportBLL(User()).ImportFiles(new ImportParamSC { ImportType = WindowType.DEMATEXECUTIONFILE, infirmnumber = 1 }));

            TempDematImportSC vRow = Assert.Single((List<TempDematImportSC>)vReply[0]);
            Assert.Equal("4501", vRow.CDRFNUMBER);
            // The entry date comes from DENTRYDATE, not from the receipt date one day earlier.
            Assert.Equal(new DateTime(2026, 11, 3), vRow.DENTRYDATE);
        }

        // An instruction file of more than 32767 lines reports its success count in full.
        [Fact]
        public void ImportInstructionsDataCountsALargeFileInFull()
        {
            OracleStandIn.Reset();
            // Two sets with only a client column are answered, and the success count is given as
            // the out value onsuccessrecs.
            OracleStandIn.Answer("dpcdsl.pk_importldinstructions.sp_importldinstructions", Table("CCLIENTBOID"), Table("CCLIENTBOID"))
                .Out("ocresult", "OK").Out("onsuccessrecs", 40000);
            var vImport = new InstructionsParamSC { ImportType = WindowType.ImportOnMarket, MainWindowType = WindowType.ImportOnMarket, infirmnumber = 1, icoption = "Normal" };

            ListContainer vReply = Unpack<ListContainer>(new ImportBLL(User()).ImportInstructionsData(vImport));

            // The value 40000 would not survive a 16-bit conversion, so getting it back intact
            // shows the count is read without one.
            Assert.Equal(40000, ((ImportStatsSC)vReply[1]).NSUCESSFULNOOFLINES);
        }
    }
}
