/*
 * Tests importing a client charges-variation file. The BLL writes the text of CFILENAME into one
 * file in the upload folder and calls sp_upcustfeesfromcsv with that file. It also sends the old
 * expiry date as day/month/year text and a "Y" flag. The reply holds the per-client outcome rows,
 * then the result message without "OK ".
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ImportCDSLChargesVariationBLLTests
    {
        [Fact]
        public void ImportCDSLChargesVariationFileLoadsTheClientFileAndGivesEachClientsOutcome()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("dpcdsl.pk_chargecodevariation.sp_upcustfeesfromcsv",
                    Table("CCLIENTBOID,COLDFEESCODE,CNEWFEESCODE,CREMARK", Row("1201234500000001", "STD", "PREM", "Changed")))
                    .Out("ocresult", "OK 1 changed");
                // CFILENAME holds the file's content, not a name: a BO id, the old fee code and
                // the new fee code.
                var vImport = new CDSLChargesVariationSC { NFIRMNUMBER = 1, CFILENAME = "1201234500000001,STD,PREM", OLDEXPDATE = new DateTime(2027, 3, 31), IsOldExpiryDate = true };

                ListContainer vReply = Unpack<ListContainer>(new ImportCDSLChargesVariationBLL(vFolder.User)
                    .ImportCDSLChargesVariationFile(WindowType.CDSLChargesVariationClient, vImport));

                // The outcome cursor becomes a list of CDSLChargesVariationSC in slot 0. The
                // message goes in slot 1.
                CDSLChargesVariationSC vOutcome = Assert.Single((List<CDSLChargesVariationSC>)vReply[0]);
                Assert.Equal("PREM", vOutcome.CNEWFEESCODE);
                Assert.Equal("1 changed", vReply[1]);
                string vFile = Assert.Single(Directory.GetFiles(vFolder.Folder));
                Assert.StartsWith("1201234500000001,STD,PREM", File.ReadAllText(vFile));
                LoggedCommand vCall = Sent("sp_upcustfeesfromcsv");
                Assert.EndsWith((string)vCall["icfilename"], vFile);
                // The old expiry date is formatted as dd/MM/yyyy before it is sent.
                Assert.Equal("31/03/2027", vCall["icuptocutdate"]);
                // IsOldExpiryDate set to true is sent as "Y".
                Assert.Equal("Y", vCall["icIsOldExpirydate"]);
            }
        }
    }
}
