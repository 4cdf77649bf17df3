/*
 * Tests BranchChangeBLL in three cases. A branch-change import writes the client text into an
 * upload file and passes the procedure something other than that text. A missing import role stops
 * the save before any procedure call. An unknown BOID on the init screen raises an error. Each
 * test resets OracleStandIn first, and the import tests run inside an UploadFolder, so the written
 * file lands in a temporary folder that is removed on Dispose.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class BranchChangeBLLTests
    {
        [Fact]
        public void SaveBranchChangeImportsTheClientFileAndGivesEachClientsOutcome()
        {
            // UploadFolder makes its user both the current user and the path user the file helpers
            // read, so SaveBranchChange writes into vFolder; disposing it restores both.
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                GrantDba();
                // The ocresult output starts with OK, and slot 0 of the reply holds the text after
                // that prefix: "OK 1 client moved" gives "1 client moved".
                OracleStandIn.Answer("dpcdsl.PK_BRANCHCHANGENEW.SP_BRANCHCHANGE",
                    Table("CCLIENTBOID,CCLIENTNAME,CNEWBRANCH,CNEWFAMILY,CRESULT", Row("1201234500000001", "ASHA RAO", "PUNE", "F01", "Changed")))
                    .Out("ocresult", "OK 1 client moved");

                ListContainer vReply = Unpack<ListContainer>(new BranchChangeBLL(vFolder.User).SaveBranchChange(
                    new BranchParamSC { INFirmNumber = 1, UAct = "I", Filename = "1201234500000001,PUNE,F01", FileDirectory = "D", FinancialYear = "2026-2027" }));

                Assert.Equal("1 client moved", Assert.Single((List<string>)vReply[0]));
                ImportEntryDetailsSC vOutcome = Assert.Single((List<ImportEntryDetailsSC>)vReply[1]);
                Assert.Equal("PUNE", vOutcome.CBRANCHCODENEW);
                Assert.Equal("Changed", vOutcome.CSTATUS);
                // Filename holds the file's content, not a name: it ends up in the folder's single
                // file, and the procedure receives a different value as ICFILENAME.
                Assert.StartsWith("1201234500000001,PUNE,F01", vFolder.OnlyFile());
                LoggedCommand vCall = Sent("SP_BRANCHCHANGE");
                Assert.NotEqual("1201234500000001,PUNE,F01", vCall["ICFILENAME"]);
                Assert.Equal("I", vCall["IMUACT"]);
            }
        }

        [Fact]
        public void ABranchChangeImportNeedsTheImportRole()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                // With the CDSLBRANCHCHANGEIMP role withheld, the save must throw Permission
                // denied and log no SP_BRANCHCHANGE command, so the role check runs before the
                // call.
                LackRole("CDSLBRANCHCHANGEIMP");

                CustomException vError = Assert.Throws<CustomException>(() => new BranchChangeBLL(vFolder.User).SaveBranchChange(
                    new BranchParamSC { INFirmNumber = 1, UAct = "I", Filename = "1201234500000001,PUNE,F01" }));

                Assert.Contains("Permission denied", vError.Message);
                Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("SP_BRANCHCHANGE"));
            }
        }

        [Fact]
        public void GetInitBatchDetailsForAnUnknownBoidSaysSo()
        {
            OracleStandIn.Reset();
            // The third result set has columns but no rows, so the client list for the BOID comes
            // back empty.
            OracleStandIn.Answer("dpcdsl.pk_executequeryutils.sp_getbranchchange",
                Table("CBRANCHCODE", Row("PUNE")), Table("CBRANCHCODE,CFAMILYCODE", Row("PUNE", "F01")), Table("CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CFAMILYCODE"));

            CustomException vError = Assert.Throws<CustomException>(() => new BranchChangeBLL(User())
                .GetInitBatchDetails(1, false, new DateTime(2026, 4, 1), new DateTime(2026, 4, 30), "1201234599999999"));

            Assert.Contains("Invalid BOID/Check Account Opening Date", vError.Message);
            // With false as the second argument, ICONLOAD goes out as N.
            Assert.Equal("N", Sent("sp_getbranchchange")["ICONLOAD"]);
        }
    }
}
