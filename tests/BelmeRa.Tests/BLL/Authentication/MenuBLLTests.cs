/*
 * Checks MenuBLL's ways of loading a user's authorised menus. Each test scripts
 * sp_getmenudetailswpf with a menu table and a one-row company-parameter table. The dictionary
 * form also calls sp_checkholeveluser and packs menus, parameters and two flags into a
 * ListContainer, while the list form returns only the given operator's menus. The licence test
 * expects the work to stop before the menu procedure runs.
 */
using System.Collections.Generic;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;
using BLL.Authentication;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Authentication
{
    public class MenuBLLTests
    {
        private const string ParameterColumns = "NREPORTTOP,CLDCONNECTIONSTRING,CPREPRINTED,CYEARLYAMC,CMERGECOURIERCHARGES,CMANAGEDISINSTWISE,CROUNDOFFBILLAMOUNT,NROUNDOFFOPTION,CBILLONCLOSINGRATE,CONMKTEPAYSAME,CPRINTZERO,NDORMANTDAYS,NPAYMENTDUEDAYS,NADVANCEAMOUNT,CPRINTBRANCHNAME,CPRINTFAMILYNAME,CSHOWLDLEDGERBALANCE,CINTERDPEXECTIME,CINCLUDECDSLCHG,CCHECKPOAINIMPINST,NHIGHVALUE,CCOMBINEALLDPFORRPT,CCOMBINEALLDPFORAC,CINCLUDECDSLINCHARGES,CPRINTPASSWORDINLETTER,CGENERATESLIPBOOKAUTO,CGETMAXSLIPBOOKONLOT,CPROMPTPRINTVOUCHERMSG,COPTFORSETTLEMENTPOCKET,CEXCLUDEAMCMONTH,CINCLUDESPAN,CENCRYPTINSTFILES,CLDFIRMCODE,CDEFAULTFOLDER,CDEFAULTBILLFREQ,CDEFAULTSTATE,CDEFAULTCITY,CDIGICERTIFICATE,CDPA5UPDATION,CENABLEUPFRONTINSTCHARGES,CAPPLYLATEPAYINCHARGES,CLATEPAYINTIME,CIGNOREDEFAULTLDFIRM,CLDJVINDIVIDUAL,CAPLCONFPLEDGECHG,CSETAIMANDATORY,CRTAISINADDRESS,CRKCONSTRING,CLYNUXOS,CIGNORECPADDSETTING,CSCANSIGNWITHSETUPAC,CPRINTPHYSHARETRANNO,CMONTHLYAMCFORNEWAC,CSHOWPLEDGEEHOLDING,CUSINGCCMSOFTWARE,CCCMCDSLDataMerged,NINSTINWARDCONTROLON,CPRINTRUNDATE,CCHARGEINSTLATEFEES,CCHGPLCLOSURETOPLEDGEE,CENABLEBSDABILLING,CEXCLUDECLOSEDAC,CMultipleRemiSharing,CCHECKDEFAULTDPINLD,CCLIENTEXCHACTIVEINLD,NHTMLPASSWORD,CMULTIPLEDP,cprintolddosformat,CBILLPOSTDATE,CAPPLYBSDAAMCRATE,CAPPCHGFORMULTIPLEFEESCODE";

        /// <summary>
        /// WideRow fills this long column list but sets only NREPORTTOP to 50 and CMULTIPLEDP to Y
        /// by name; those are the two values the tests read back.
        /// </summary>
        private static DataTable CompanyParameters()
        {
            return WideRow(ParameterColumns, "NREPORTTOP", 50, "CMULTIPLEDP", "Y");
        }

        /// <summary>
        /// Eleven menu columns; each Row passed in must give its values in this order.
        /// </summary>
        private static DataTable Menus(params object[][] vRows)
        {
            return Table("nmenuindex,ccontrolname,ccaptionprompt,cmenuauthorised,coperator,IsAllCol,IsAddCol,IsEditCol,IsDeleteCol,cKeyGesture,csetasquicklaunch", vRows);
        }

        private static CompanySC Company(int vFirmNumber)
        {
            // CRESTRICT is N and the financial year is fixed; only the firm number varies between
            // tests.
            return new CompanySC { NFIRMNUMBER = vFirmNumber, CFINANCIALYEAR = "2026-2027", CRESTRICT = "N" };
        }

        [Fact]
        public void GetAuthorizedMenuIsRefusedWithoutALicence()
        {
            OracleStandIn.Reset();
            // The menu procedure is scripted, yet with firm 1 the call fails on the licence first.
            // The passing tests use firm 3.
            OracleStandIn.Answer("sp_getmenudetailswpf", Menus(Row("1", "mnuClient", "Client", "Y", "DPUSER", "Y", "N", "N", "N", "", "N")), CompanyParameters());

            CustomException vError = Assert.Throws<CustomException>(() => new MenuBLL(User()).GetAuthorizedMenu(Company(1)));

            Assert.Contains("Invalid License File", vError.Message);
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_getmenudetailswpf"));
        }

        [Fact]
        public void GetAuthorizedMenuDictionaryGivesTheMenusWithRightsTheParametersAndTheHeadOfficeFlag()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getmenudetailswpf",
                Menus(Row("1", "mnuClient", "Client", "Y", "DPUSER", "Y", "N", "N", "N", "Ctrl+K", "Y"),
                      Row("2", "mnuBill", "Bills", "N", "DPUSER", "N", "Y", "N", "N", "", "N")),
                CompanyParameters());
            // The head-office check answers Y, which appears as true at reply index 3.
            OracleStandIn.Answer("sp_checkholeveluser").Out("ocholevel", "Y");
            UserSC vBranchUser = User();
            // A branch user: this value is sent as icbranchlogin and also forces the multiple-DP
            // parameter to N.
            vBranchUser.IsBranchLogin = "Y";

            ListContainer vReply = Unpack<ListContainer>(new MenuBLL(vBranchUser).GetAuthorizedMenuDictionary(Company(3), Login, false));

            var vMenus = (Dictionary<string, MenuSC>)vReply[0];
            // "All" grants add, edit and delete; without it each right is its own flag.
            Assert.True(vMenus["mnuClient"].IsAuthorized && vMenus["mnuClient"].IsAddCol && vMenus["mnuClient"].IsDeleteCol && vMenus["mnuClient"].IsQuickLaunch);
            Assert.False(vMenus["mnuBill"].IsAuthorized);
            Assert.True(vMenus["mnuBill"].IsAddCol);
            Assert.False(vMenus["mnuBill"].IsEditCol);
            var vParameters = (CompanyParametersSC)vReply[1];
            Assert.Equal(50, vParameters.NReportTop);
            // A branch login never works with multiple DPs.
            Assert.Equal("N", vParameters.CMultipleDp);
            Assert.Equal(false, vReply[2]);
            Assert.Equal(true, vReply[3]);

            LoggedCommand vMenuCall = Sent("sp_getmenudetailswpf");
            Assert.Equal(3, vMenuCall["infirmnumber"]);
            Assert.Equal(Login, vMenuCall["icoperator"]);
            Assert.Equal("Y", vMenuCall["icbranchlogin"]);
            Assert.Equal(Login, Sent("sp_checkholeveluser")["icuser"]);
        }

        [Fact]
        public void GetAuthorizedMenuListKeepsOnlyTheOperatorsMenus()
        {
            OracleStandIn.Reset();
            // One menu row for CLERK and one with an empty operator.
            OracleStandIn.Answer("sp_getmenudetailswpf",
                Menus(Row("1", "mnuClient", "Client", "Y", "CLERK", "N", "Y", "N", "N", "", "N"),
                      Row("2", "mnuBill", "Bills", "Y", "", "N", "N", "N", "N", "", "N")),
                CompanyParameters());

            // The operator is passed in lower case. The CLERK row still matches, the
            // empty-operator row is dropped, and the name reaches icoperator unchanged.
            List<MenuSC> vMenus = new MenuBLL(User()).GetAuthorizedMenuList(Company(3), "clerk");

            MenuSC vMenu = Assert.Single(vMenus);
            Assert.Equal("mnuClient", vMenu.MenuName);
            // With ISALLCOL set to N, the add right comes from IsAddCol alone.
            Assert.True(vMenu.IsAddCol);
            Assert.Equal("clerk", Sent("sp_getmenudetailswpf")["icoperator"]);
        }
    }
}
