/*
 * Tests GetRTA with one shared answer of registrars and securities. Registrar id 0 returns both
 * the registrar list and the securities. A specific id leaves entry 0 null and returns the
 * securities alone. The id is sent as inrtaid in both cases.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class RTABLLTests
    {
        /// <summary>
        /// Resets OracleStandIn and answers sp_viewrtadetails with one registrar row and one
        /// security row.
        /// </summary>
        private static void AnswerRegistrarsAndSecurities()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_viewrtadetails",
                Table("NRTAID,CRTAFIRSTNAME,CRTASTATUS,CRTAADDRESS1,CRTAADDRESS2,CRTAADDRESS3,CRTACITY,CRTASTATE,CRTACOUNTRY,CRTAZIP,CRTAPHONE1,CRTAPHONE2,CRTAFAX,CRTAEMAIL,CRTABANKID,CSEBIROCREGISTRATIONNO,DRTASUSPENSIONDATE",
                    Row(7, "First Registrars", "A", "1 Main Road", "", "", "Hyderabad", "Telangana", "India", "500001", "040-1", "", "", "rta@contoso.example", "B1", "INR000000007", "")),
                Table("CISINCODE,CISINSHORTNAME,CISINADDRESS1,CISINADDRESS2,CISINADDRESS3,CISINCITY,CISINSTATE,CISINCOUNTRY,CISINZIP,CISINPHONE1,CISINPHONE2,CISINFAX,CISINEMAIL",
                    Row("INE000A01011", "FIRST LTD", "2 Main Road", "", "", "Mumbai", "Maharashtra", "India", "400001", "022-1", "", "", "first@contoso.example")));
        }

        [Fact]
        public void GetRTAOfNoRegistrarListsTheRegistrarsAndTheirSecurities()
        {
            AnswerRegistrarsAndSecurities();

            ListContainer vReply = Unpack<ListContainer>(new RTABLL(User()).GetRTA(0));

            RTAMasterSC vRegistrar = Assert.Single((List<RTAMasterSC>)vReply[0]);
            Assert.Equal(7, vRegistrar.NRTAID);
            // CRTAFIRSTNAME fills CRTANAME, and CSEBIROCREGISTRATIONNO fills CREGISTRATION.
            Assert.Equal("First Registrars", vRegistrar.CRTANAME);
            Assert.Equal("INR000000007", vRegistrar.CREGISTRATION);
            Assert.Equal("FIRST LTD", Assert.Single((List<ISINMasterSC>)vReply[1]).CISINSHORTNAME);
            // Zero itself is sent as the id.
            Assert.Equal(0, Sent("sp_viewrtadetails")["inrtaid"]);
        }

        [Fact]
        public void GetRTAOfOneRegistrarAnswersOnlyItsSecurities()
        {
            AnswerRegistrarsAndSecurities();

            ListContainer vReply = Unpack<ListContainer>(new RTABLL(User()).GetRTA(7));

            // The registrar table is present in the answer, so the null follows from the non-zero
            // id.
            Assert.Null(vReply[0]);
            // The single security comes back for id 7 just as it does for id 0.
            Assert.Equal("INE000A01011", Assert.Single((List<ISINMasterSC>)vReply[1]).CISINCODE);
            Assert.Equal(7, Sent("sp_viewrtadetails")["inrtaid"]);
        }
    }
}
