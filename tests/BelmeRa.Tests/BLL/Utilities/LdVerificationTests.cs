/*
 * Tests the screens that compare depository client, POA, ID, PAN and ISIN data with the ledger's.
 * Each screen reads one pk_lddatabasequery procedure whose rows fill slot 0 of the reply. The
 * client and POA screens first read the ledger connection string from TBLCDSLAPPSETTING, so their
 * tests load AnswerLdConnection; the ID, PAN and ISIN tests load no connection answer. The
 * restrict-outward save writes its client text to an upload file, as the branch change import
 * does.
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
    /// <summary>
    /// The screens that set the depository's clients, POAs, PANs and securities beside the
    /// back-office (LD) ledger's.
    /// </summary>
    public class LdVerificationTests
    {
        /// <summary>
        /// One BOID shared by all the tests; the restrict test also builds its file text from it.
        /// </summary>
        private const string Client = "1201234500000001";

        /// <summary>
        /// Answers the setting query with a connection string, so the client and POA screens go on
        /// to their procedures.
        /// </summary>
        private static void AnswerLdConnection()
        {
            OracleStandIn.Answer("TBLCDSLAPPSETTING.cldconnectionstring", Table("CLDCONNECTIONSTRING", Row("LDDB")));
        }

        [Fact]
        public void ClientAccountVerifyListsEachClientBesideItsLedgerAccount()
        {
            OracleStandIn.Reset();
            AnswerLdConnection();
            // Ledger columns sit beside the depository ones; the assertions read lowercase
            // property names such as ccdslldclientcode and cldactive.
            OracleStandIn.Answer("dpcdsl.pk_lddatabasequery.sp_getldclientdetails",
                Table("CCLIENTBOID,CCLIENTNAME,CLDFIRMNUMBER,CCDSLLDCLIENTCODE,CLDCLIENTCODE,CLDCLIENTNAME,CSTATUS,CLDACTIVE", Row(Client, "ASHA RAO", "01", "AR01", "AR01", "Asha Rao", "A", "Y")));

            ListContainer vReply = Unpack<ListContainer>(new ClientAccountVerifyBLL(User()).ClientAccountVerify(1, "01", "12012345", "2026-2027"));

            ClientAccountVerifySC vClient = Assert.Single((List<ClientAccountVerifySC>)vReply[0]);
            Assert.Equal("AR01", vClient.ccdslldclientcode);
            Assert.Equal("Y", vClient.cldactive);
            // The DP id argument is sent as ICDPID.
            Assert.Equal("12012345", Sent("sp_getldclientdetails")["ICDPID"]);
        }

        [Fact]
        public void AVerificationWithoutTheLedgerDatabaseStopsBeforeAsking()
        {
            OracleStandIn.Reset();
            // This test adds the login user and loads no procedure answer. The verification must
            // then throw Ld Connection Not Found and log no sp_getldclientdetails command, so the
            // connection check comes before the query.
            OracleStandIn.AddUser(Login, Password);
            AnswerLdConnection();

            CustomException vError = Assert.Throws<CustomException>(() => new ClientAccountVerifyBLL(User()).ClientAccountVerify(1, "01", "12012345", "2026-2027"));

            Assert.Contains("Ld Connection Not Found", vError.Message);
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_getldclientdetails"));
        }

        [Fact]
        public void PoaAccountVerifyGivesTheClientsPoaBesideTheLedgers()
        {
            OracleStandIn.Reset();
            AnswerLdConnection();
            // Two result sets: status codes with their descriptions, then the POA rows; only the
            // second is asserted, through slot 0.
            OracleStandIn.Answer("dpcdsl.pk_lddatabasequery.sp_getldpoadetails",
                Table("CDPSTATUS,CDPSTATUSDESCRIPTION", Row("A", "Active")),
                Table("CCLIENTBOID,CCLIENTNAME,CPOASTATUS,CPOASTATUSDESC,CLDFIRMNUMBER,CCDSLLDCLIENTCODE,CLDCLIENTCODE,CLDCLIENTNAME,CPOWEROFATTORNEY,CLDSTATUS,CDDPIFLAG,CCDSLDDPIPOA",
                    Row(Client, "ASHA RAO", "Y", "POA Active", "01", "AR01", "AR01", "Asha Rao", "Y", "N", "Y", "N")));

            // The from and to dates go out as dd/MM/yyyy text, and the last argument goes out as
            // icclientstatus.
            ListContainer vReply = Unpack<ListContainer>(new PoaAccountVerifyBLL(User())
                .PoaAccountVerify(1, "01", "12012345", "2026-2027", new DateTime(2026, 4, 1), new DateTime(2026, 4, 30), "A"));

            PoaAccountVerifySC vPoa = Assert.Single((List<PoaAccountVerifySC>)vReply[0]);
            Assert.Equal("POA Active", vPoa.cpoastatusdesc);
            Assert.Equal("Y", vPoa.CDDPIFLAG);
            LoggedCommand vCall = Sent("sp_getldpoadetails");
            Assert.Equal("01/04/2026", vCall["ICFROMDATE"]);
            Assert.Equal("A", vCall["icclientstatus"]);
        }

        [Fact]
        public void GetIDMatchedListsTheClientsWhoseLedgerIdDiffers()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_lddatabasequery.sp_getldidmismatch",
                Table("CCLIENTBOID,CCLIENTNAME,CPOAID,CPOASTATUSDESC,CLDCLIENTCODE,CODE", Row(Client, "ASHA RAO", "P1", "Active", "AR01", "AR09")));

            // The year is passed as an int, and the sent value is converted to short before
            // comparing, so any numeric type passes. CLDCLIENTCODE maps to cclientcode and CODE
            // maps to cinternalcode.
            ListContainer vReply = Unpack<ListContainer>(new LDIDMismatchedBLL(User()).getIDMatched(1, "01", "12012345", 2026));

            LDIDMismatchedSC vClient = Assert.Single((List<LDIDMismatchedSC>)vReply[0]);
            Assert.Equal("AR01", vClient.cclientcode);
            Assert.Equal("AR09", vClient.cinternalcode);
            Assert.Equal((short)2026, Convert.ToInt16(Sent("sp_getldidmismatch")["infinancialyear"]));
        }

        [Fact]
        public void GetPANCrossVerificationGivesBothPans()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_lddatabasequery.sp_getpancross",
                Table("CCLIENTBOID,CCLIENTNAME,CITPANNUMBER,CLDCLIENTCODE,PANGIR", Row(Client, "ASHA RAO", "ABCDE1234F", "AR01", "ABCDE1234G")));

            // CITPANNUMBER maps to PANNUMBER and PANGIR to LDPANNUMBER; the two values differ only
            // in their last letter, so a swapped mapping fails. The ledger firm is sent as
            // LDFIRMNUMBER.
            ListContainer vReply = Unpack<ListContainer>(new PANCrossVerificationBLL(User()).getPANCrossVerification(1, "01"));

            PANCrossVerificationSC vClient = Assert.Single((List<PANCrossVerificationSC>)vReply[0]);
            Assert.Equal("ABCDE1234F", vClient.PANNUMBER);
            Assert.Equal("ABCDE1234G", vClient.LDPANNUMBER);
            Assert.Equal("01", Sent("sp_getpancross")["LDFIRMNUMBER"]);
        }

        [Fact]
        public void GetIsinStatusGivesTheLedgersAndTheDepositorysStatus()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_lddatabasequery.sp_getisinstatus",
                Table("ISINCODE,OOWNCODE,FIBSACCT,ISINDEFAULT,CDSLSTATUS", Row("INE002A01018", "RELI", "Reliance", "A", "S")));

            // OOWNCODE maps to SCRIPCODE, FIBSACCT to SCRIPNAME, and ISINDEFAULT to LDSTATUS; the
            // ledger firm is sent as ICLDFIRMNUMBER.
            ListContainer vReply = Unpack<ListContainer>(new IsinStatusBLL(User()).getIsinStatus(1, "01"));

            IsinStatusSC vIsin = Assert.Single((List<IsinStatusSC>)vReply[0]);
            Assert.Equal("RELI", vIsin.SCRIPCODE);
            Assert.Equal("Reliance", vIsin.SCRIPNAME);
            Assert.Equal("A", vIsin.LDSTATUS);
            Assert.Equal("01", Sent("sp_getisinstatus")["ICLDFIRMNUMBER"]);
        }

        [Fact]
        public void SaveRestrictOutwardDetailsSendsTheClientFileToTheLedgerUpdate()
        {
            // UploadFolder makes its user the one the file helpers read, so the client text lands
            // in vFolder.
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                GrantDba();
                OracleStandIn.Answer("dpcdsl.sp_ldrestrictupdate").Out("ocresult", "OK 1 restricted");

                // The last argument is file content: it is written to the folder's only file, and
                // the procedure receives a different value as icimportfilename. The returned
                // string is the ocresult text after OK.
                string vResult = new LDRestrictOutwardsDetailsBLL(vFolder.User).SaveRestrictOutwardDetails(1, "U", "D", Client + ",AR01");

                Assert.Equal("1 restricted", vResult);
                Assert.StartsWith(Client + ",AR01", vFolder.OnlyFile());
                LoggedCommand vCall = Sent("sp_ldrestrictupdate");
                Assert.NotEqual(Client + ",AR01", vCall["icimportfilename"]);
                Assert.Equal("U", vCall["ICUACT"]);
            }
        }
    }
}
