/*
 * Checks that importing POA instructions from CSV writes the text to an upload file, calls the
 * import procedure with that file name and splits the answer into imported and failed lines. The
 * first answered table becomes the imported list in slot 0. The second table, which has status
 * columns, becomes the failed list in slot 1.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class POAInstructionBLLTests
    {
        /// <summary>
        /// Both answered tables share these columns, and the failed table adds CRECORDSTATUS and
        /// CSTATUS.
        /// </summary>
        private const string ImportColumns = "CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,NQUANTITY,CCOUNTERBOID,CCOUNTERBONAME,CNSDLDPID,CNSDLBOID,cuccexchid,nuccexchid,CUCC,CUCCSEGMENT,CUCCTMCPID,CENTITYFLAG,CCUSPAFLAG,CCUSPABOID,CUCCCMID,NCLOSINGRATE";

        [Fact]
        public void GetImportPOAInstCSVUploadsTheFileAndSplitsTheImportedFromTheFailed()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("sp_importpoainstcsv",
                    Rows(ImportColumns, new { CCLIENTBOID = "1201090000000011", CISINCODE = "INE001A01036", NQUANTITY = 10.0, CCOUNTERBOID = "1201090000000099", cuccexchid = "NSE", NCLOSINGRATE = 250.0 }),
                    Rows(ImportColumns + ",CRECORDSTATUS,CSTATUS", new { CCLIENTBOID = "1201090000000012", CISINCODE = "INE002A01018", NQUANTITY = 5.0, nuccexchid = 12, CRECORDSTATUS = "F", CSTATUS = "ISIN suspended" }));

                // The CSV has two lines, one per client BOID. The first comes back imported and
                // the second comes back failed.
                string vCsv = "1201090000000011,INE001A01036,10\n1201090000000012,INE002A01018,5";
                ListContainer vReply = Unpack<ListContainer>(new POAInstructionBLL(User()).GetImportPOAInstCSV(new POAInstructionSC { NFIRMNUMBER = 1, COPTION = "I" }, vCsv));

                POAInstructionISINSC vImported = Assert.Single((List<POAInstructionISINSC>)vReply[0]);
                // CCOUNTERBOID arrives as CCMIDBOID, cuccexchid as CUCCEXCHANGEID and NCLOSINGRATE
                // as NCLOSINGVALUE.
                Assert.Equal("1201090000000099", vImported.CCMIDBOID);
                Assert.Equal("NSE", vImported.CUCCEXCHANGEID);
                Assert.Equal(250.0, vImported.NCLOSINGVALUE);
                FailedPOAInstructionISINSC vFailed = Assert.Single((List<FailedPOAInstructionISINSC>)vReply[1]);
                Assert.Equal("ISIN suspended", vFailed.CSTATUS);
                Assert.Equal(12, vFailed.NUCCEXCHANGEID);
                LoggedCommand vSent = Sent("sp_importpoainstcsv");
                Assert.Equal("I", vSent["icoption"]);
                // The uploaded file must hold the CSV exactly as given, apart from any surrounding
                // whitespace that Trim removes.
                Assert.Equal(vCsv, vFolder.Read((string)vSent["icfilename"]).Trim());
            }
        }
    }
}
