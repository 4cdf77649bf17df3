using System;
using BelmeRa.Model;
using BelmeRa.Model.Export;
using BLL.File;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    /// <summary>
    /// The exports whose file the database procedure writes on its own side: the job sends the
    /// filter and the file name and hands back the procedure's result and the file it names.
    /// </summary>
    public class ExportFileBLLTests
    {
        public ExportFileBLLTests()
        {
            OracleStandIn.Reset();
        }

        [Fact]
        public void ExportMilesHoldingSendsTheHoldingDateGroupAndFileAndReturnsTheResult()
        {
            // Only ocresult is answered here, and the out file name is not checked.
            OracleStandIn.Answer("dpcdsl.pk_expoholding.sp_expholdingmiles").Out("ocresult", "OK 12 holdings exported");
            var vParam = new TempExportMilesTransSC { NFIRMNUMBER = 1, DHOLDINGDATE = new DateTime(2024, 3, 31), CGROUPCODE = "G01", CFILENAME = "MILESHOLD.TXT" };

            string vFileName;
            // The filter's holding date, group code and file name become the procedure parameters
            // checked below.
            string vResult = new ExportMilesHoldingBLL(User()).ExportMilesHolding(vParam, out vFileName);

            Assert.Equal("12 holdings exported", vResult);
            LoggedCommand vCall = Sent("sp_expholdingmiles");
            // The holding date goes as dd/MM/yyyy text.
            Assert.Equal("31/03/2024", vCall["idholdingdate"]);
            Assert.Equal("G01", vCall["icgroupcode"]);
            Assert.Equal("MILESHOLD.TXT", vCall["icfilename"]);
        }

        [Fact]
        public void ExportMilesTransactionSendsThePeriodAndOption()
        {
            OracleStandIn.Answer("dpcdsl.pk_expoholding.sp_exptransactionsmiles").Out("ocresult", "OK 40 transactions exported");
            var vParam = new TempExportMilesTransSC
            {
                NFIRMNUMBER = 1, DFROMDATE = new DateTime(2024, 4, 1), DTODATE = new DateTime(2024, 4, 30),
                CGROUPCODE = "G01", COPTION = "A", CFILENAME = "MILESTRAN.TXT"
            };

            string vFileName;
            string vResult = new ExportMilesTransactionBLL(User()).ExportMilesTransaction(vParam, out vFileName);

            Assert.Equal("40 transactions exported", vResult);
            LoggedCommand vCall = Sent("sp_exptransactionsmiles");
            // The period is sent as two parameters, from and to, each as dd/MM/yyyy text.
            Assert.Equal("01/04/2024", vCall["idtrandatefrom"]);
            Assert.Equal("30/04/2024", vCall["idtrandateto"]);
            Assert.Equal("A", vCall["icoption"]);
        }

        [Fact]
        public void ExportODINFileReturnsTheResultAndTheFileTheProcedureWrote()
        {
            GrantDba();
            // Here ofile is answered as well, so the out file name can be checked against it.
            OracleStandIn.Answer("dpcdsl.Pk_ExpoHolding.sp_expholdingodin").Out("ocresult", "OK ODIN file written").Out("ofile", "ODIN310324.TXT");
            // NONE set to true reaches inentireclient as the integer 1, as the check below shows.
            var vParam = new TempODINFileSC { NFIRMNUMBER = 1, UserName = "DPUSER", DHOLDINGDATE = new DateTime(2024, 3, 31), CBRANCHCODE = "HO", NONE = true };

            string vFileName;
            string vResult = new ExportODINFileBLL(User()).ExportODINFile(vParam, out vFileName);

            Assert.Equal("ODIN file written", vResult);
            Assert.Equal("ODIN310324.TXT", vFileName);
            LoggedCommand vCall = Sent("sp_expholdingodin");
            Assert.Equal("31/03/2024", vCall["idholdingdate"]);
            Assert.Equal(1, vCall["inentireclient"]);
            Assert.Equal("HO", vCall["icbranch"]);
        }

        [Fact]
        public void ExportOffMktLTCGSendsThePeriodAndTheFileName()
        {
            OracleStandIn.Answer("dpcdsl.pk_exportdataforalderia.Spexpoffmktltcg").Out("ocresult", "OK 3 records exported");
            var vParam = new ExportAldeRiaSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2023, 4, 1), DTODATE = new DateTime(2024, 3, 31), CFILENAME = "OFFMKT.CSV" };

            string vFileName;
            string vResult = new ExportAldeRiaBLL(User()).ExportOffMktLTCG(vParam, out vFileName);

            Assert.Equal("3 records exported", vResult);
            LoggedCommand vCall = Sent("Spexpoffmktltcg");
            // This procedure takes its dates in ic-named parameters, but they still go as
            // dd/MM/yyyy text.
            Assert.Equal("01/04/2023", vCall["icfromdate"]);
            Assert.Equal("31/03/2024", vCall["ictodate"]);
            Assert.Equal("OFFMKT.CSV", vCall["icfilename"]);
        }

        // A result the procedure reports as an error reaches the caller as an exception, not as text.
        [Fact]
        public void AnExportWhoseProcedureReportsAnErrorThrowsIt()
        {
            // The result begins with ERROR: instead of OK, and the text after it must appear in
            // the exception message.
            OracleStandIn.Answer("dpcdsl.pk_exportdataforalderia.spexprightsltcg").Out("ocresult", "ERROR: no rights allotted in the period");
            var vParam = new ExportAldeRiaSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2023, 4, 1), DTODATE = new DateTime(2024, 3, 31), CFILENAME = "RIGHTS.CSV" };

            string vFileName;
            CustomException vError = Assert.Throws<CustomException>(() => new ExportAldeRiaBLL(User()).ExportRightsLTCG(vParam, out vFileName));

            Assert.Contains("no rights allotted in the period", vError.Message);
        }

        [Fact]
        public void ExportBuyersFileJoinsTheResultAndTheExportedFile()
        {
            // The procedure gives two outputs: the result text and the exported file name.
            OracleStandIn.Answer("dpcdsl.pk_managebuyersdetails.sp_exportbuyersdetails").Out("ocresult", "OK 2 buyers exported").Out("ocexpfile", "BUYERS01.TXT");

            string vFile;
            string vResult = new ExportBuyersDetailsBLL(User()).ExportBuyersFile(1, out vFile);

            // The returned text joins the stripped result and the file name with a comma, so "2
            // buyers exported" and BUYERS01.TXT become one string. The out parameter holds the
            // file name alone.
            Assert.Equal("2 buyers exported,BUYERS01.TXT", vResult);
            Assert.Equal("BUYERS01.TXT", vFile);
            // The firm number is sent as an int here; a long would fail this equality check.
            Assert.Equal(1, Sent("sp_exportbuyersdetails")["Infirmnumber"]);
        }

        [Fact]
        public void GetExportBOPOASinaturesReadsTheSignaturesOfThePeriod()
        {
            GrantDba();
            // Two sets are answered: signature rows with their image file names, and a row with a
            // file name.
            OracleStandIn.Answer("dpcdsl.Pk_executequeryverify.sp_getbosignature",
                Table("CCLIENTBOID,CSIGNATUREFILENAME", Row("1201234500000001", "1201234500000001_1.JPG")),
                Table("CFILENAME", Row("SIGNS.TXT")));
            var vParam = new TempBOPOAParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2023, 9, 1), DTODATE = new DateTime(2023, 9, 28) };

            ListContainer vReply = Unpack<ListContainer>(new ExportBOPOASinaturesBLL(User()).GetExportBOPOASinatures(vParam));

            // The rows are only looked at for their column names; the reply carries none of them.
            Assert.DoesNotContain(vReply, x => x != null);
            LoggedCommand vCall = Sent("sp_getbosignature");
            // The period bounds go as dd/MM/yyyy text in Icfromdate and Ictodate.
            Assert.Equal("01/09/2023", vCall["Icfromdate"]);
            Assert.Equal("28/09/2023", vCall["Ictodate"]);
        }

        // An export behind a role runs only for a user who holds that role.
        [Fact]
        public void GetExportBOPOASinaturesRefusesAUserWithoutTheSignatureExportRole()
        {
            LackRole("CDSLEXPORTBOSIGNATURE");
            var vParam = new TempBOPOAParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2023, 9, 1), DTODATE = new DateTime(2023, 9, 28) };

            CustomException vError = Assert.Throws<CustomException>(() => new ExportBOPOASinaturesBLL(User()).GetExportBOPOASinatures(vParam));

            Assert.Contains("Permission denied", vError.Message);
            // The role query names the role in quotes in its text, and no logged call reaches the
            // signature procedure. Together these show the role check comes before any export
            // work.
            Assert.Contains("'CDSLEXPORTBOSIGNATURE'", Sent("from TBLCDSLMENUROLES").CommandText);
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_getbosignature"));
        }
    }
}
