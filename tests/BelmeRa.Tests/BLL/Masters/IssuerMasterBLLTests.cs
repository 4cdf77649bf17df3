/*
 * Tests GetIssuerDetails. The procedure returns three cursors. The BLL maps the first to
 * IssuerMasterSC rows in slot 0 and the third to IssuerMasterISINSC rows in slot 1, and skips the
 * second.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.View;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class IssuerMasterBLLTests
    {
        [Fact]
        public void GetIssuerDetailsGivesTheIssuerAndItsSecuritiesFromTheThirdCursor()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.Pk_executequerymasters.Sp_getissuerdetails",
                Table("NISSUERID,CISSUERNAME,CISSUERADDRESS1,CISSUERADDRESS2,CISSUERADDRESS3,CISSUERCITY,CISSUERSTATE,CISSUERCOUNTRY,CISSUERZIP,CISSUERPHONE1,CISSUERPHONE2,CISSUERFAX,CISSUEREMAIL,CISSUERCONTACTPERSON,CISSUERCPDESIGNATION,CISSUERCPADDRESS1,CISSUERCPADDRESS2,CISSUERCPADDRESS3,CISSUERCPCITY,CISSUERCPSTATE,CISSUERCPCOUNTRY,CISSUERCPZIP,CISSUERCPPHONE1,CISSUERCPPHONE2,CISSUERCPFAX,CISSUERCPREMARKS",
                    Row(77L, "Litware Ltd", "", "", "", "Bengaluru", "", "", "", "", "", "", "", "R. Iyer", "", "", "", "", "", "", "", "", "", "", "", "")),
                Table("CDETAIL", Row("not read")),
                Table("CISINCODE,CISINSHORTNAME,NMARKETLOT,CISINSUSPENSIONFLAG,CISINSTATUS,NISINPAIDUPVAL",
                    Row("INE000L01010", "LITWARE EQ", 1, "N", "A", 10L)));

            ListContainer vReply = Unpack<ListContainer>(new IssuerMasterBLL(User()).GetIssuerDetails(77));

            IssuerMasterSC vIssuer = Assert.Single((List<IssuerMasterSC>)vReply[0]);
            Assert.Equal("Litware Ltd", vIssuer.CISSUERNAME);
            Assert.Equal("R. Iyer", vIssuer.CISSUERCONTACTPERSON);
            IssuerMasterISINSC vIsin = Assert.Single((List<IssuerMasterISINSC>)vReply[1]);
            Assert.Equal("INE000L01010", vIsin.CISINCODE);
            // The paid-up value is held as a long.
            Assert.Equal(10L, vIsin.NISINPAIDUPVAL);
            // The issuer id goes out as inissuerid.
            Assert.Equal(77L, System.Convert.ToInt64(Sent("Sp_getissuerdetails")["inissuerid"]));
        }
    }
}
