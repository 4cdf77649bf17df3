/*
 * Tests the POA verification BLL. Reading calls sp_getborecords with the option for the verify
 * window and with the POA id as the client BO id. It answers signatures, POA rows and detail
 * values as entries 0 to 2. Saving first checks the user's role with a query on the grants, and
 * throws a CustomException without calling the verify procedure when the role is lacking.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class POAMasterVerifyUnverifyBLLTests
    {
        [Fact]
        public void GetPOAVerifyUnverifyDetailsAnswersThePOAsAndTheirDetails()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getborecords",
                Table("CPOAINTERNALREFID,CACCOUNTNAME,CMAKER", Row("POA-3", "Contoso Broking POA", "DPUSER")),
                Table("CCAPTION,CCOLUMNVALUE,CMASTERPOAID", Row("PAN", "AAAPL1234C", "2201090000000001")));

            ListContainer vReply = Unpack<ListContainer>(new POAMasterVerifyUnverifyBLL(User()).GetPOAVerifyUnverifyDetails(1, "2201090000000001", WindowType.POAVerify));

            // No signature rows: the signature list comes first, empty.
            Assert.Empty((List<POASignatureSC>)vReply[0]);
            MasterPOASC vPOA = Assert.Single((List<MasterPOASC>)vReply[1]);
            Assert.Equal("POA-3", vPOA.CPOAINTERNALREFID);
            // The answered table has no CCHECKER column, so that property keeps its null default.
            Assert.Null(vPOA.CCHECKER);
            Assert.Equal("AAAPL1234C", Assert.Single((List<POADetailsValuesSC>)vReply[2]).CCOLUMNVALUE);
            LoggedCommand vCall = Sent("sp_getborecords");
            // WindowType.POAVerify is sent as option "PV".
            Assert.Equal("PV", vCall["Icoption"]);
            Assert.Equal("2201090000000001", vCall["icclientboid"]);
        }

        [Fact]
        public void SavePOAVerifyUnverifyIsRefusedToAUserWithoutTheRole()
        {
            using (new UploadFolder())
            {
                OracleStandIn.Reset();
                // Marks the role that the verify window checks as one the test login lacks.
                LackRole("CDSLMASTERPOAVERIFY");

                CustomException vError = Assert.Throws<CustomException>(() =>
                    new POAMasterVerifyUnverifyBLL(User()).SavePOAVerifyUnverify(1, WindowType.POAVerify, "2201090000000001"));

                Assert.Contains("Permission denied", vError.FaultDetail.Header);
                // The role query puts the login as grantee and the role code into its text, so the
                // test matches on those fragments.
                Assert.Contains(OracleStandIn.Log, c => c.CommandText.Contains("grantee = '" + Login + "'"));
                // A verify asks for the verify role, not the unverify one.
                Assert.Contains(OracleStandIn.Log, c => c.CommandText.Contains("crolecode)= 'CDSLMASTERPOAVERIFY'"));
                // The refusal happens before the verify procedure is ever issued.
                Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_masterpoaverify"));
            }
        }
    }
}
