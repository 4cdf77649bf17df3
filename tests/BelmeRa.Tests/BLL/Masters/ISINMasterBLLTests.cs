/*
 * Tests GetISINDetails for one security. The procedure returns three cursors. The BLL leaves the
 * first, a list of ISINs, as null in slot 0. It maps the second into a single ISINMasterSC in slot
 * 1, not a list, and the registrar rows of the third into RTAMasterSC in slot 2. The ISIN code and
 * registrar id go out as Icisincode and inrtaid.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ISINMasterBLLTests
    {
        [Fact]
        public void GetISINDetailsForOneSecurityGivesItsDetailsAndRegistrarButNoList()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.Pk_executequerymasters.sp_viewisindetails",
                Table("NISINCODE", Row(1)),
                Table("CISINCODE,CISINSHORTNAME,CISINDESCRIPTION,CSECURITYTYPEDESCRIPTION,NRTAID,NMARKETLOT,CISINSTATUSDESC,CISINSTATUS,CISINSUSPENSIONFLAG,NISINPAIDUPVAL,CISINADDRESS1,CISINADDRESS2,CISINADDRESS3,CISINCITY,CISINSTATE,CISINCOUNTRY,CISINZIP,CISINPHONE1,CISINPHONE2,CISINFAX,CISINEMAIL,NISSUERID,CISINLISTEDDESCRIPTION,NCLOSINGRATE,DLASTCLRATEON,CHOLDDEMATFLAG,CHOLDREMATFLAG",
                    Row("INE002A01018", "RELIANCE EQ", "Reliance Industries", "Equity", 9, 1, "Active", "A", "N", 10, "Maker Chambers", "", "", "Mumbai", "Maharashtra", "India", "400021", "", "", "", "", 77L, "Listed", 1400.5, new DateTime(2026, 12, 4), "N", "N")),
                Table("NRTAID,CRTAFIRSTNAME,CRTASTATUS,CRTAADDRESS1,CRTAADDRESS2,CRTAADDRESS3,CRTACITY,CRTASTATE,CRTACOUNTRY,CRTAZIP,CRTAPHONE1,CRTAPHONE2,CRTAFAX,CRTAEMAIL",
                    Row(9, "Contoso Registry", "A", "", "", "", "Hyderabad", "", "", "500032", "", "", "", "rta@contoso.example")));

            // Registrar id 9 matches NRTAID in both the security row and the registrar row.
            ListContainer vReply = Unpack<ListContainer>(new ISINMasterBLL(User()).GetISINDetails("INE002A01018", 9));

            Assert.Null(vReply[0]);
            var vSecurity = (ISINMasterSC)vReply[1];
            // Model and column names differ here: CSECURITYTYPEDESCRIPTION feeds
            // CSECURITYDESCRIPTION, and CISINZIP feeds CISINPIN.
            Assert.Equal("Equity", vSecurity.CSECURITYDESCRIPTION);
            Assert.Equal("400021", vSecurity.CISINPIN);
            // The closing rate keeps its fraction, 1400.5.
            Assert.Equal(1400.5, vSecurity.NCLOSINGRATE);
            // CRTAFIRSTNAME feeds CRTANAME.
            Assert.Equal("Contoso Registry", Assert.Single((List<RTAMasterSC>)vReply[2]).CRTANAME);
            LoggedCommand vCall = Sent("sp_viewisindetails");
            Assert.Equal("INE002A01018", vCall["Icisincode"]);
            Assert.Equal(9, Convert.ToInt32(vCall["inrtaid"]));
        }
    }
}
