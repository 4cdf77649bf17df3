/*
 * Checks UnPledgeBLL in its load, help and save paths. Loading with SLUnPledgeLoad reads four
 * results from Spunpledgewpf: the release goes to slot 0, the pledge types and subtypes to slots 1
 * and 2, and the pledge being released to slot 4. The help option fills only slot 3. Saving writes
 * CFilename's text to an upload file of that name, passes the name with the action to
 * spunpledgedetailswpf, and returns ocresult, throwing a CustomException when that result reports
 * an error.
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
    public class UnPledgeBLLTests
    {
        /// <summary>
        /// Columns of the release result, the first set a load returns.
        /// </summary>
        private const string UnPledgeColumns = "NPLEDGESEQUENCENO,NSERIALNO,CPLEDGECODE,CPLEDGESUBCODE,DTRANSACTIONDATE,DDATEOFRECEIPT,CINTERNALSLIPNO,CREMARKS,NUNPLEDGEQUANTITY,NUNPLEDGEVALUE,CPLEDGORBOID,CPLEDGORBOIDNAME,DDATEOFPLEDGE,DPLEDGEEXPDATE,CPLEDGEEBOID,CSECURITYTYPE,CISINCODE,CISINSHORTNAME,NPLEDGEVALUE,CAGREEMENTNO,NSUBTRANSACTION,NPLEDGEQTY,CPLEDGESTATUS,NPLEDGESUBTRAN,NCONFISCATEQUANTITY,NTOTUNPLEDGEQUANTITY,NTOTCONFISCATEQUANTITY,CMAKER,CFEESCODE";
        /// <summary>
        /// Columns of the pledge result, the fourth set of a load, which is read into
        /// UnPledgeDetailsSC.
        /// </summary>
        private const string DetailsColumns = "cpledgorboid,cpledgorboidname,cpledgeeboid,ddateofpledge,dpledgeexpdate,cisincode,cisinshortname,nserialno,npledgeqty,npledgevalue,npledgesequenceno,csecuritytype,cagreementno,navailableqty,nsubtransaction,cpledgedesc";

        [Fact]
        public void GetUnPledgeDetailsLoadsTheReleaseWithItsTypesAndThePledge()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Spunpledgewpf",
                Rows(UnPledgeColumns, new { NSERIALNO = 77L, NPLEDGESEQUENCENO = 4001L, CPLEDGORBOID = "1201090000000011", CPLEDGORBOIDNAME = "ASHA RAO", CISINCODE = "INE001A01036", NUNPLEDGEQUANTITY = 40.0, NUNPLEDGEVALUE = 1000.0, DTRANSACTIONDATE = new DateTime(2026, 4, 2) }),
                Table("CPLEDGETYPE,CPLEDGECODE", Row("PLEDGE", "P")),
                Table("CPLEDGESUBTYPE,CPLEDGESUBCODE,CPLEDGECODE", Row("MARGIN", "M", "P")),
                Rows(DetailsColumns, new { cpledgorboid = "1201090000000011", npledgeqty = 100.0, navailableqty = 60.0, npledgesequenceno = 4001L, ddateofpledge = new DateTime(2026, 1, 5) }));

            UnPledgeParam vParam = new UnPledgeParam { NFirmNumber = 1, ICoption = "SLUnPledgeLoad", NSequenceNo = 4001, CClientBoid = "1201090000000011" };
            ListContainer vReply = Unpack<ListContainer>(new UnPledgeBLL(User()).GetUnPledgeDetails(vParam));

            UnPledgeSC vRelease = Assert.Single((List<UnPledgeSC>)vReply[0]);
            Assert.Equal("ASHA RAO", vRelease.CCLIENTNAME);
            // The one NUNPLEDGEQUANTITY value, 40, fills both NQUANTITYTOUNPLEDGE and
            // NOLDQUANTITY.
            Assert.Equal(40.0, vRelease.NQUANTITYTOUNPLEDGE);
            Assert.Equal(40.0, vRelease.NOLDQUANTITY);
            // DTRANSACTIONDATE is returned as the unpledge date.
            Assert.Equal(new DateTime(2026, 4, 2), vRelease.DUnPledgeDate);
            Assert.Equal("P", Assert.Single((List<PledgeTypeSC>)vReply[1]).CPLEDGECODE);
            Assert.Equal("M", Assert.Single((List<PledgeSubTypeSC>)vReply[2]).CPLEDGESUBCODE);
            // Slot 3 belongs to the help list, which a load leaves null.
            Assert.Null(vReply[3]);
            UnPledgeDetailsSC vPledge = (UnPledgeDetailsSC)vReply[4];
            Assert.Equal(60.0, vPledge.NAVAILABLEQTY);
            // NSEQUENCENO is read from npledgesequenceno and matches the 4001 the load asked for.
            Assert.Equal(4001L, vPledge.NSEQUENCENO);
            LoggedCommand vSent = Sent("Spunpledgewpf");
            Assert.Equal("SLUnPledgeLoad", vSent["icoption"]);
            // The client id goes out as Icclientboid, with that exact spelling.
            Assert.Equal("1201090000000011", vSent["Icclientboid"]);
        }

        [Fact]
        public void GetUnPledgeDetailsReadsOnlyTheHelpListForTheHelpOption()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Spunpledgewpf",
                Rows("NSERIALNO,NPLEDGESEQUENCENO,CSECURITYTYPE,CISINCODE,CISINSHORTNAME,NQUANTITY,CPLEDGORBOID,CCLIENTNAME,DDATEOFPLEDGE,DPLEDGEEXPDATE,CPLEDGEEBOID,CAGREEMENTNO,NFIRMNUMBER",
                    new { NSERIALNO = 12L, CISINCODE = "INE002A01018", NQUANTITY = 25.0, CCLIENTNAME = "RAVI DAS" }));

            // The help option needs only the firm and the option; no sequence number or client is
            // given.
            ListContainer vReply = Unpack<ListContainer>(new UnPledgeBLL(User()).GetUnPledgeDetails(new UnPledgeParam { NFirmNumber = 1, ICoption = "SLUnPledgeSqlHelp" }));

            // For help, slots 0 and 1 stay null and the single help result fills slot 3.
            Assert.Null(vReply[0]);
            Assert.Null(vReply[1]);
            UnPledgeHelpSC vHelp = Assert.Single((List<UnPledgeHelpSC>)vReply[3]);
            Assert.Equal("RAVI DAS", vHelp.CCLIENTNAME);
            Assert.Equal(25.0, vHelp.NQUANTITY);
        }

        [Fact]
        public void SaveUnPledgeDetailsUploadsTheScreensRowsAndHandsTheFileToTheProcedure()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("spunpledgedetailswpf").Out("ocresult", "Saved Successfully");

                // CFilename holds the screen's rows as text, and the save writes that text to a
                // file named by the same string.
                UnPledgeParam vParam = new UnPledgeParam { CFilename = "4001|INE001A01036|40" };
                string vResult = new UnPledgeBLL(User()).SaveUnPledgeDetails(vParam, "I");

                Assert.Equal("Saved Successfully", vResult);
                LoggedCommand vSent = Sent("spunpledgedetailswpf");
                Assert.Equal("I", vSent["icuact"]);
                // The file name sent is CFilename itself, unchanged.
                Assert.Equal(vParam.CFilename, vSent["Icfilename"]);
                Assert.Equal("4001|INE001A01036|40", vFolder.Read((string)vSent["Icfilename"]).Trim());
            }
        }

        [Fact]
        public void SaveUnPledgeDetailsTurnsAnErrorResultIntoAnException()
        {
            using (new UploadFolder())
            {
                OracleStandIn.Reset();
                // An ocresult prefixed with Error makes the save throw instead of returning the
                // text.
                OracleStandIn.Answer("spunpledgedetailswpf").Out("ocresult", "Error : Quantity exceeds the pledged quantity");

                CustomException vError = Assert.Throws<CustomException>(() => new UnPledgeBLL(User()).SaveUnPledgeDetails(new UnPledgeParam { CFilename = "4001|INE001A01036|400" }, "I"));

                // The test uses Contains, so the message may wrap the procedure's text.
                Assert.Contains("Quantity exceeds the pledged quantity", vError.Message);
            }
        }
    }
}
