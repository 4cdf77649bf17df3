/*
 * Tests the client master business layer. Loading a transaction window without an account reads
 * the numbered result sets of sp_getclientrecord and the insta account list. The reply is keyed
 * through a dictionary stored as its last element. Loading an account for change first counts its
 * exported batches and refuses when any exist, before the record procedure runs. Saving sends each
 * holder's details to sp_clientbomaster under its own parameter.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ClientBLLTests
    {
        [Fact]
        public void GetClientDetailsForATransactionWindowGivesTheChoicesAndTheInstaAccounts()
        {
            OracleStandIn.Reset();
            // The client record procedure's result sets in order; those the test does not name stay empty.
            var vSets = new List<DataTable>
            {
                Table("X"), Table("X"),
                Table("CCUSTOMERPRODUCTSTATUS,CCUSTOMERPRODUCTNO", Row("Individual", "1"), Row("Corporate", "2")),
                Table("CCUSTOMERSTATUS,NCUSTOMERSTATUSCODE,CCUSTOMERPRODUCTNO", Row("Resident", "1", "1")),
                Table("X"),
                Table("CCUSTOMERCATEGORY,CCUSTOMERCATEGORYCODE", Row("Ordinary", "01")),
                Table("X"),
                Table("CCATDESC,CODE", Row("Mr", "MR"), Row("Ms", "MS"), Row("(none)", ""))
            };
            OracleStandIn.Answer("sp_getclientrecord", vSets.ToArray());
            // Insta accounts come from a separate inline query on TBLCDSLCLMASTINSTA.
            OracleStandIn.Answer("from TBLCDSLCLMASTINSTA", Table("cclientboid", Row("1201090000000501"), Row("1201090000000502")));

            // The empty account, together with the "Y" first-load flag, makes this a plain window
            // load rather than an account fetch.
            ListContainer vReply = Unpack<ListContainer>(new ClientBLL(User()).GetClientDetails(1, "", "N", "N", "N", "Y", "N", WindowType.Transcation));

            // A keyed reply carries its keys last, as the client reads them.
            var vKeys = (Dictionary<string, int>)vReply.Last();
            // With no account given, the client slots are empty.
            Assert.Null(vReply[vKeys["0_Client"]]);
            Assert.Null(vReply[vKeys["ClientBaseSC"]]);
            Assert.Equal(new[] { "1", "2" }, ((List<ProductSC>)vReply[vKeys["2_Product"]]).ConvertAll(p => p.CCUSTOMERPRODUCTNO));
            Assert.Equal("Resident", Assert.Single((List<StatusSC>)vReply[vKeys["3_Status"]]).CCUSTOMERSTATUS);
            Assert.Equal("01", Assert.Single((ComboBoxSource)vReply[vKeys["5_Category"]]).CValueMember);
            // The title without a code comes first, shown blank.
            Assert.Equal(new[] { " ", "Mr", "Ms" }, ((ComboBoxSource)vReply[vKeys["7_Title"]]).Select(t => t.DisplayMember));
            Assert.Equal(new List<string> { "1201090000000501", "1201090000000502" }, (List<string>)vReply[vKeys["InstaAccount"]]);
            LoggedCommand vCall = Sent("sp_getclientrecord");
            Assert.Equal("N", vCall["icrefresh"]);
            Assert.Equal("Y", vCall["icfirst"]);
            // The login of the test user goes to the procedure as icuser.
            Assert.Equal(Login, vCall["icuser"]);
            // Without an account no insta or exported-batch check is made.
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("tblcdslclupdated"));
        }

        [Fact]
        public void GetClientDetailsRefusesToModifyAnAccountWithExportedBatches()
        {
            OracleStandIn.Reset();
            // An empty insta flag result lets the load move on to the exported-batch count.
            OracleStandIn.Answer("select TBLCDSLCLMAST.cinstaflag", Table("cinstaflag"));
            // A count of 2 exported batches is enough to refuse.
            OracleStandIn.Answer("from tblcdslclupdated", Table("COUNT", Row(2m)));

            CustomException vError = Assert.Throws<CustomException>(() =>
                new ClientBLL(User()).GetClientDetails(1, "1201090000000011", "N", "N", "Y", "N", "N", WindowType.Masters));

            Assert.StartsWith("Some Exported Batchs found for this Client Id", vError.Message);
            // The BO id is bound as pclientboid.
            Assert.Equal("1201090000000011", Sent("from tblcdslclupdated")["pclientboid"]);
            // No record procedure runs once the refusal is raised.
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_getclientrecord"));
        }

        // Saving a client sends each holder's own field: the third holder's mobile, the first
        // holder's CKYC type and the PMS title, not a neighbouring field's value.
        [Fact]
        public void SaveClientDetailsSendsEachHoldersOwnDetails()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_clientbomaster").Out("ocresult", "OK");
            ClientParamSC vClient = new ClientParamSC();
            // Each part whose type name ends in SC, and each NomineeSC part, is filled with a
            // fresh instance, so the save finds no empty part.
            foreach (var vPart in typeof(ClientParamSC).GetProperties().Where(p => p.PropertyType.Name.EndsWith("SC") || p.PropertyType.Name.StartsWith("NomineeSC")))
                vPart.SetValue(vClient, System.Activator.CreateInstance(vPart.PropertyType));
            // The office number sits beside the mobile number, so a mix-up would send 22334455 in
            // its place.
            vClient.KRADetailsSC.NCOROFFTELNUMBER3 = 22334455;
            // 9876543210 exceeds the Int32 range.
            vClient.KRADetailsSC.NCORMOBILENUMBER3 = 9876543210;
            vClient.KRADetailsSC.NADHARUIDNUMBER1 = 234567890123;
            vClient.CKYCDetailsSC.CHOLDERTYPECODECKYC1 = "01";
            // A third-holder CKYC type of "03" is set so a wrong index would show up.
            vClient.CKYCDetailsSC.CHOLDERTYPECODECKYC3 = "03";
            vClient.PMSDetailsSC.CPMSTITLE = "Mr";
            vClient.PMSDetailsSC.CPMSLASTNAME = "Rao";

            new ClientBLL(User()).SaveClientDetails(vClient, 1, "A");

            LoggedCommand vSave = Sent("sp_clientbomaster");
            Assert.Equal(9876543210.0, System.Convert.ToDouble(vSave["inmobilenumber3"]));
            // A twelve-digit Aadhaar number goes whole.
            Assert.Equal(234567890123.0, System.Convert.ToDouble(vSave["inadharuidnumber1"]));
            Assert.Equal("01", vSave["icacholdertype1"]);
            Assert.Equal("Mr", vSave["icpmstitle"]);
        }
    }
}
