/*
 * Checks UserBLL sign-in and role lookup. AuthenticateUser calls sp_authenticateuser and
 * sp_getcompanydetails, then packs the user, the companies, a configuration dictionary and app
 * data into a ListContainer. A wrong password ends in a login error before any command is logged.
 * A sign-in with no company rows ends in a CustomException.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BLL.Authentication;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Authentication
{
    public class UserBLLTests
    {
        /// <summary>
        /// Scripts the four result sets of sp_getcompanydetails: the companies given, configuration
        /// key/value pairs, grid-layout keys, and one app-data row with firm number 7. The output
        /// ocresult is OK.
        /// </summary>
        private static void AnswerCompanyDetails(params object[][] vCompanies)
        {
            OracleStandIn.Answer("sp_getcompanydetails",
                Table("NDPID,NFIRMNUMBER,CCOMPANYNAME,CFINANCIALYEAR,DSTARTDATE,DENDDATE,CDPTYPE,CMULTIPLEDP,CRESTRICT,PCOMPANYLOGO,CISDISABLEMASK", vCompanies),
                Table("CKEY,CVALUE", Row("Theme", "Office"), Row("ExportPath", @"C:\exports")),
                Table("CKEY", Row("ClientGrid")),
                Table("CDBAUSER,CRESTRICT,CTODAYSDATE,NFIRMNUMBER", Row("DBA", "N", "18/12/2026", 7)))
                .Out("ocresult", "OK");
        }

        [Fact]
        public void AuthenticateUserSignsInAndSendsTheCompaniesConfigurationAndAppData()
        {
            OracleStandIn.Reset();
            OracleStandIn.AddUser(Login, Password);
            OracleStandIn.Answer("sp_authenticateuser").Out("ocresult", "OK");
            AnswerCompanyDetails(Row(12345L, 1, "Contoso Securities", "2026-2027", new DateTime(2026, 4, 1), new DateTime(2027, 3, 31), "CDSL", "N", "N", DBNull.Value, "N"));

            string vInfo;
            ListContainer vReply = Unpack<ListContainer>(new UserBLL(User()).AuthenticateUser(User(), "N", out vInfo));

            UserSC vUser = (UserSC)vReply[0];
            Assert.True(vUser.IsAuthenticated);
            Assert.Equal(Login, vUser.LoginName);
            CompanySC vCompany = Assert.Single((List<CompanySC>)vReply[1]);
            Assert.Equal("Contoso Securities", vCompany.CCOMPANYNAME);
            // The app data's firm number replaces the company's and marks it multiple-DP.
            Assert.Equal(7, vCompany.NFIRMNUMBER);
            Assert.Equal("Y", vCompany.CMULTIPLEDP);
            // A DBNull logo becomes an empty array rather than null.
            Assert.Empty(vCompany.PCOMPANYLOGO);
            var vConfig = (Dictionary<string, object>)vReply[2];
            Assert.Equal("Office", vConfig["Theme"]);
            // WallPaper is not in the configuration table, so WallPaper1 is a value the BLL
            // supplies. Theme comes from the table, and the grid keys form a nested dictionary.
            Assert.Equal("WallPaper1", vConfig["WallPaper"]);
            Assert.True(((Dictionary<string, object>)vConfig["GridLayouts"]).ContainsKey("ClientGrid"));
            AppDataSC vAppData = (AppDataSC)vReply[4];
            Assert.Equal("DBA", vAppData.DBAUser);
            // The same app data is also stored in the configuration under UserConfigSC.AppData,
            // with its server date taken from CTODAYSDATE.
            Assert.Equal("18/12/2026", ((AppDataSC)vConfig[UserConfigSC.AppData]).ServerDate);

            Assert.Equal(Login, Sent("sp_authenticateuser")["icuser"]);
            Assert.Equal("N", Sent("sp_authenticateuser")["icbranchlogin"]);
            Assert.Equal(Login, Sent("sp_getcompanydetails")["icuser"]);
        }

        [Fact]
        public void AuthenticateUserIsRefusedWhenTheDatabaseRefusesThePassword()
        {
            OracleStandIn.Reset();
            OracleStandIn.AddUser(Login, "another password");
            AnswerCompanyDetails();

            string vInfo;
            CustomException vError = Assert.Throws<CustomException>(() => new UserBLL(User()).AuthenticateUser(User(), "N", out vInfo));

            Assert.Equal("Invalid Username or Password. Please try again.", vError.FaultDetail.Details);
            Assert.Equal(ExceptionType.LoginError, vError.FaultDetail.ExceptionType);
            // Nothing is logged, because the refusal happens before either procedure runs.
            Assert.Empty(OracleStandIn.Log);
        }

        [Fact]
        public void AuthenticateUserReportsALoginWithoutCompanies()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_authenticateuser").Out("ocresult", "OK");
            // No company rows are passed, so the company table is empty.
            AnswerCompanyDetails();

            string vInfo;
            CustomException vError = Assert.Throws<CustomException>(() => new UserBLL(User()).AuthenticateUser(User(), "N", out vInfo));

            Assert.Contains("Company Master Details Not Found", vError.Message);
        }

        [Fact]
        public void GetCurrentUserRoleGivesADbaEveryRightFromTheFullMenu()
        {
            OracleStandIn.Reset();
            // The role check runs plain queries, so these answers are matched on pieces of their
            // text. The DBA count is given as the decimal 1, and the full-menu query returns all
            // Y.
            OracleStandIn.Answer("granted_role='DBA'", Table("COUNT", Row(1m)));
            OracleStandIn.Answer("'Y' as isallcol", Table("ISALLCOL,ISADDCOL,ISEDITCOL,ISDELETECOL,ISIMPORTCOL,ISEXPORTCOL", Row("Y", "Y", "Y", "Y", "Y", "Y")));

            UserRoleSC vRole = Unpack<UserRoleSC>(new UserBLL(User()).GetCurrentUserRole(1, 12));

            Assert.True(vRole.ALLOWADD && vRole.ALLOWEDIT && vRole.ALLOWDELETE && vRole.ALLOWIMPORT && vRole.ALLOWEXPORT);
        }
    }
}
