/*
 * Checks the POA listing path of the BO verify/unverify business layer. sp_getborecords returns
 * seven result sets in a fixed order. The reply places the mapped lists at set positions: POA
 * accounts at index 5, caption/value pairs at index 6 and signatures at index 3, with nothing at
 * index 0. The window type decides the option flags sent to the procedure.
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
    public class BoVerifyUnverifyBLLTests
    {
        [Fact]
        public void GetBoVerifyUnverifyForPOAListingGivesThePOAsAndTheirValues()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getborecords",
                Table("CPOAINTERNALREFID,CACCOUNTNAME", Row("POA7", "Contoso Broking")),
                Table("CCAPTION,CCOLUMNVALUE,CMASTERPOAID", Row("Account Name", "Contoso Broking", "2200000000000007"), Row("Status", "Active", "2200000000000007")),
                Table("X"), Table("X"), Table("X"),
                Table("CMASTERPOAID,CACCOUNTNAME,PSCANNEDIMAGE"),
                Table("X"));

            ListContainer vReply = Unpack<ListContainer>(new BoVerifyUnverifyBLL(User()).GetBoVerifyUnverify(1, "2200000000000007", WindowType.LISTINGPOA));

            // In the POA listing window the first slot of the reply is left empty.
            Assert.Null(vReply[0]);
            Assert.Equal("Contoso Broking", Assert.Single((List<MasterPOASC>)vReply[5]).CACCOUNTNAME);
            // Captions keep the order of the second result set.
            Assert.Equal(new[] { "Account Name", "Status" }, ((List<POADetailsValuesSC>)vReply[6]).ConvertAll(v => v.CCAPTION));
            Assert.Empty((List<POASignatureSC>)vReply[3]);
            LoggedCommand vCall = Sent("sp_getborecords");
            // The POA listing window asks for option "PV", for neither pending nor verified POAs.
            Assert.Equal("PV", vCall["Icoption"]);
            // The insta flag is sent as "N" for this call.
            Assert.Equal("N", vCall["icinstaflag"]);
        }
    }
}
