/*
 * Checks two FatcaBLL calls against scripted Oracle answers. Saving writes the individual
 * declaration text to a file in a temporary upload folder and passes that file to the save
 * procedure. Reading maps date columns that carry a time of day into plain dates. Each test calls
 * OracleStandIn.Reset first, so answers and logged commands from one test cannot leak into the
 * next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Masters.FATCA;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class FatcaBLLTests
    {
        [Fact]
        public void SaveFatcaDetailsWritesTheIndividualDeclarationToAFileAndSavesThatFile()
        {
            // The BLL gets vFolder.User, so whatever file it writes lands in vFolder.Folder, where
            // the test can find it.
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                // The result text starts with "OK ", but the test expects the reply without it, so
                // the BLL strips that prefix before returning.
                OracleStandIn.Answer("dpcdsl.pk_clientmaster.sp_savefatcadetails").Out("ocresult", "OK FATCA saved");
                var vParam = new FatcaParam
                {
                    FatcaBaseSC = new FatcaBaseSC { CCLIENTTPYE = "I" },
                    CFILEHOLDER1DETAILSInd = "1201234500000001,IN,N",
                    CFILEHOLDER1DETAILSNonInd = " "
                };

                // Client type "I" picks the individual declaration, so CFILEHOLDER1DETAILSInd is
                // the text that reaches the file.
                string vReply = new FatcaBLL(vFolder.User).SaveFatcaDetails(vParam, 1, "I");

                Assert.Equal("FATCA saved", vReply);
                // Assert.Single requires exactly one file to be written for the one declaration.
                string vFile = Assert.Single(Directory.GetFiles(vFolder.Folder));
                Assert.StartsWith("1201234500000001,IN,N", File.ReadAllText(vFile));
                // The blank non-individual part is left as it is.
                Assert.Equal(" ", vParam.CFILEHOLDER1DETAILSNonInd);
                LoggedCommand vCall = Sent("sp_savefatcadetails");
                // The written file's full path must end with the name sent as icfilename, so the
                // procedure may be given only the file name.
                Assert.EndsWith((string)vCall["icfilename"], vFile);
                Assert.Equal("I", vCall["icclienttype"]);
            }
        }

        [Fact]
        public void GetFatcaDetailsKeepsTheDatesOfADayAfterTheTwelfth()
        {
            OracleStandIn.Reset();
            // The birth date carries an afternoon time, and its day of 25 is too large to read as
            // a month. The five trailing tables fill cursors the procedure also returns but this
            // test does not inspect.
            OracleStandIn.Answer("dpcdsl.pk_clientmaster.sp_getfatcadetails",
                WideRow("CCLIENTBOID,CCLIENTNAME,CMAKER,CCHECKER,NDPID,CENTRYMODE,CFREEZACCOUNT,CCUSTOMERPRODUCTSTATUS,CCUSTOMERSTATUS,CCUSTOMERSUBSTATUS,CCUSTOMERCATEGORY,CGENDER,DDATEOFBIRTH,DDATEOFINCORPORATION,CNATIONDESCRIPTION,CCUSTOMEROCCUPATIONTYPE,CDPINTERNALREFERENCENO,NHOLDERS,CNATIONALITY,CCUSTOMEROCCUPATION,CITPANNUMBER,CSHITPANNUMBER,CTHITPANNUMBER",
                    "DDATEOFBIRTH", new DateTime(1985, 3, 25, 14, 30, 0), "DDATEOFINCORPORATION", new DateTime(2001, 12, 31)),
                Table("X"), Table("X"), Table("X"), Table("X"), Table("X"));

            ListContainer vReply = Unpack<ListContainer>(new FatcaBLL(User()).GetFatcaDetails(1, "1201090000000001"));

            FatcaBaseSC vBase = Assert.Single((List<FatcaBaseSC>)vReply[0]);
            // The time of day is dropped, leaving midnight of the same date.
            Assert.Equal(new DateTime(1985, 3, 25), vBase.DDATEOFBIRTH);
            Assert.Equal(new DateTime(2001, 12, 31), vBase.DDATEOFINCORPORATION);
        }
    }
}
