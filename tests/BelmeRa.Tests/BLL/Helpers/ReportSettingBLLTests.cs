/*
 * Tests ReportSettingBLL. GetAllTemplates lists a firm's template images for the logged-in user.
 * UpdateSelectedTemplate calls SP_InsertUpdateTemplate with the template id and action, then reads
 * the template's colour settings back.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Helpers;
using BLL.Helpers;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Helpers
{
    public class ReportSettingBLLTests
    {
        [Fact]
        public void GetAllTemplatesListsTheUsersTemplateImages()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLRPTTEMPLATEIMAGES", Table("nid,bimagebytes", Row(3, new byte[] { 7, 8 }), Row(5, new byte[] { 9 })));

            ListContainer vReply = Unpack<ListContainer>(new ReportSettingBLL(User()).GetAllTemplates(2));

            var vImages = (List<ImageSourceSC>)vReply[0];
            // Ids 3 and 5 keep the order of the returned rows.
            Assert.Equal(new[] { 3, 5 }, vImages.ConvertAll(i => i.Id));
            Assert.Equal(new byte[] { 7, 8 }, vImages[0].ImageData);
            LoggedCommand vQuery = Sent("TBLCDSLRPTTEMPLATEIMAGES");
            // The firm number is written into the query text, while the user id is bound as
            // cuserid.
            Assert.Contains("t.nfirmnumber = 2", vQuery.CommandText);
            Assert.Equal(Login, vQuery["cuserid"]);
        }

        [Fact]
        public void UpdateSelectedTemplateSendsBackTheSelectedColoursOnUpdate()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from tblcdsltempLATERPTSETTINGS t where",
                Table("ckeyname,NISSELECTED,NID,cbackcolor,cforecolor", Row("PageHeaderData", 1, 3, "#FFFFFFFF", "#FF000000"), Row("Unknown", 1, 3, "#0", "#0")));

            ListContainer vReply = Unpack<ListContainer>(new ReportSettingBLL(User()).UpdateSelectedTemplate(3, Login, "U", 2));

            ReportSettingSC vSetting = Assert.Single((List<ReportSettingSC>)vReply[0]);
            Assert.True(vSetting.Isselected);
            Assert.Equal("#FFFFFFFF", vSetting.PageHeaderDataBC);
            LoggedCommand vCall = Sent("SP_InsertUpdateTemplate");
            Assert.Equal(3, vCall["icID"]);
            Assert.Equal("U", vCall["icAction"]);
        }
    }
}
