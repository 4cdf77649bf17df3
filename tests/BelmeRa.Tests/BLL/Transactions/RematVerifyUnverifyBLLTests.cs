/*
 * Covers RematVerifyUnverifyBLL, which lists pending remat requests for the verify or unverify
 * window and saves a checker's decision. The window type picks the status flag sent to
 * sp_getrematverify: V for verify and U for unverify. An empty result becomes a CustomException
 * saying No Data Found. Saving writes the FileName text to a file in the upload folder, passes
 * that file's name to sp_instverify as icfilename with the option letter, and returns the
 * procedure's ocresult.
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
    public class RematVerifyUnverifyBLLTests
    {
        [Fact]
        public void TheVerifyWindowListsAndSavesAsVerify()
        {
            // The upload folder lives for the whole test, so the file written by the save can
            // still be read back after the call.
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                GrantDba();
                OracleStandIn.Answer("sp_getrematverify",
                    Rows("nfirmnumber,dentrydate,crrfnumber,cclientboid,cclientname,cisincode,clockinstatus,clottype,nquantity,clockincode,clockinid,dlockinreleasedate,crematremarks,cmaker,ntransaction,cshfirstname,cthfirstname,cisinshortname,nvalue,drejectdate,nrejectioncode,crejectremarks,CCHECKER,DDATEOFRECEIPT",
                        new { nfirmnumber = 1, crrfnumber = "RRF0001", cclientname = "ASHA RAO", nquantity = 50.0, ntransaction = 99L, cmaker = "MAKER" }));
                OracleStandIn.Answer("sp_instverify").Out("ocresult", "Verified");
                RematVerifyUnverifyBLL vJob = new RematVerifyUnverifyBLL(User());

                ListContainer vReply = Unpack<ListContainer>(vJob.GetRematVerifyUnverify(1, WindowType.TransactionsRematVerify));
                string vResult = vJob.SaveRematVerifyUnverify(1, new RematVerifyUnverifyParamSC { FileType = 6, Checker = "CHECKER", FileName = "99|V" }, WindowType.TransactionsRematVerify);

                RematVerifyUnverifySC vRequest = Assert.Single((List<RematVerifyUnverifySC>)vReply[0]);
                Assert.Equal("RRF0001", vRequest.CRRFNUMBER);
                Assert.Equal("V", Sent("sp_getrematverify")["icstatusflag"]);
                Assert.Equal("Verified", vResult);
                LoggedCommand vSaved = Sent("sp_instverify");
                Assert.Equal("V", vSaved["icoption"]);
                // Trim allows for a line end written after the text, so only the FileName content
                // is compared.
                Assert.Equal("99|V", vFolder.Read((string)vSaved["icfilename"]).Trim());
            }
        }

        [Fact]
        public void GetRematVerifyUnverifySaysNoDataFoundWhenNothingWaits()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getrematverify", Table("nfirmnumber,crrfnumber"));

            CustomException vError = Assert.Throws<CustomException>(() => new RematVerifyUnverifyBLL(User()).GetRematVerifyUnverify(1, WindowType.TransactionsRematUnVerify));

            Assert.Equal("No Data Found", vError.Message);
            // The unverify window sends U where the verify window sends V.
            Assert.Equal("U", Sent("sp_getrematverify")["icstatusflag"]);
        }
    }
}
