using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;
using BLL.Admin;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Admin
{
    public class CreateUserBLLTests
    {
        [Fact]
        public void GetUsersGivesRolesUsersAssignmentsProfilesAndPrivileges()
        {
            OracleStandIn.Reset();
            // Five result sets come back in this order, plus the output value lcgrantedrole. The
            // BLL hands that value back through its out parameter rather than in the container.
            OracleStandIn.Answer("sp_getcreateuser",
                Table("crolecode,croledescription", Row("CLERKROLE", "Clerk")),
                Table("Username,Password,Profile,Account_Status", Row("CLERK", "x", "DEFAULT", "EXPIRED & LOCKED"), Row("AUDIT", "y", "DEFAULT", "OPEN")),
                Table("Firm number,User,Role", Row("1", "CLERK", "CLERKROLE")),
                Table("Profile,Profile1", Row("Default profile", "DEFAULT")),
                Table("GRANTEE,GRANTED_ROLE,ADMIN_OPTION,DEFAULT_ROLE", Row("CLERK", "CLERKROLE", "NO", "YES")))
                .Out("lcgrantedrole", "BELMERA_ADMIN");
            string vAdminRole;

            ListContainer vReply = Unpack<ListContainer>(new CreateUserBLL(User()).GetUsers(1, "clerk", out vAdminRole));

            Assert.Equal("Clerk", Assert.Single((List<UserRolesSC>)vReply[0]).croledescription);
            var vUsers = (List<CreateUserSC>)vReply[1];
            // An expired and locked account is both.
            Assert.Equal("Y", vUsers[0].Account_Locked);
            Assert.Equal("Y", vUsers[0].PasswordExpire);
            // The OPEN status clears the locked flag, which shows the status text is turned into
            // Y/N flags rather than copied.
            Assert.Equal("N", vUsers[1].Account_Locked);
            Assert.Equal("CLERKROLE", Assert.Single((List<AssignUserSC>)vReply[2]).Role);
            // The profile list takes its value member from the Profile1 column (DEFAULT), not from
            // Profile, which holds the text "Default profile".
            Assert.Equal("DEFAULT", Assert.Single((ComboBoxSource)vReply[3]).CValueMember);
            Assert.Equal("YES", Assert.Single((List<RolePrivSC>)vReply[4]).DEFAULT_ROLE);
            Assert.Equal("BELMERA_ADMIN", vAdminRole);
            // The user id is passed as clerk but sent as CLERK, so GetUsers upper-cases it before
            // the call.
            Assert.Equal("CLERK", Sent("sp_getcreateuser")["icuserid"]);
        }
    }

    public class EmailNotesBLLTests
    {
        [Fact]
        public void GetEmailNotesGivesTheFirmsNote()
        {
            OracleStandIn.Reset();
            // The note arrives as an output value with spaces at both ends. The reply carries it
            // trimmed, together with the firm number passed in.
            OracleStandIn.Answer("sp_emailnote").Out("ocnotes1", "  Statements are mailed monthly.  ");

            ListContainer vReply = Unpack<ListContainer>(new EmailNotesBLL(User()).GetEmailNotes(4));

            EmailNotesSC vNote = (EmailNotesSC)vReply[0];
            Assert.Equal("Statements are mailed monthly.", vNote.CNOTES1);
            Assert.Equal(4, vNote.NFIRMNUMBER);
            // Convert.ToInt64 lets the check hold whichever integer type the BLL puts in the
            // parameter.
            Assert.Equal(4L, Convert.ToInt64(Sent("sp_emailnote")["infirmnumber"]));
        }
    }

    public class FinancialYearBLLTests
    {
        [Fact]
        public void GetFinancialYearListsTheFirmsYears()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getfinancialyear",
                Table("NFIRMNUMBER,CFINANCIALYEAR,DstartDate,Denddate", Row(1, "2025-2026", new DateTime(2025, 4, 1), new DateTime(2026, 3, 31)), Row(1, "2026-2027", new DateTime(2026, 4, 1), new DateTime(2027, 3, 31))));

            ListContainer vReply = Unpack<ListContainer>(new FinancialYearBLL(User()).GetFinancialYear(1));

            var vYears = (List<CompanyFinancialYearSC>)vReply[0];
            // Rows keep the order the procedure returns them in. The column spelled DstartDate
            // still fills DSTARTDATE on each row.
            Assert.Equal(new[] { "2025-2026", "2026-2027" }, vYears.ConvertAll(y => y.CFINANCIALYEAR));
            Assert.Equal(new DateTime(2026, 4, 1), vYears[1].DSTARTDATE);
            Assert.Equal(1, Sent("sp_getfinancialyear")["infirmnumber"]);
        }
    }

    public class FirmLevelSecurityBLLTests
    {
        [Fact]
        public void GetFirmLevelsAddsTheOperatorsWhenNoUserIsGiven()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getfirmSecurity", Table("NDPID,CCOMPANYNAME,CRESTRICT,NFIRMNUMBER", Row(12345L, "Contoso Securities", "Y", 1)));
            OracleStandIn.Answer("sp_gethelp", Table("User", Row("CLERK"), Row("AUDIT")));

            // An empty user name makes the BLL also call sp_gethelp with ichelpoption OraUser.
            // That operator list becomes the reply's second item, in row order.
            ListContainer vReply = Unpack<ListContainer>(new FirmLevelSecurityBLL(User()).GetFirmLevels("", 1));

            Assert.Equal("Y", Assert.Single((List<FirmLevelSecuritySC>)vReply[0]).CRESTRICT);
            Assert.Equal(new[] { "CLERK", "AUDIT" }, ((List<OperatorsSC>)vReply[1]).ConvertAll(o => o.User));
            Assert.Equal("OraUser", Sent("sp_gethelp")["ichelpoption"]);
            Assert.Equal(1, Sent("sp_getfirmSecurity")["infirmnumber"]);
        }
    }

    public class MultiDPBLLTests
    {
        [Fact]
        public void GetMultiDPListsTheDpsAndTheirMultipleDpFlags()
        {
            OracleStandIn.Reset();
            // These column names contain spaces (DP ID, Multiple DP), yet the DP ID column still
            // fills DPID.
            OracleStandIn.Answer("sp_multipledpsettings",
                Table("FIRMNUMBER,DP ID,DP Name,Multiple DP,Restric for Multiple DP", Row("1", "12345", "Contoso Securities", "Y", "N"), Row("2", "67890", "Northwind DP", "N", "N")));

            // GetMultiDP returns its list without packing it, and passes firm 0 through unchanged
            // as infirmnumber.
            List<MultiDPSettingsSC> vDps = new MultiDPBLL(User()).GetMultiDP(0);

            Assert.Equal(new[] { "12345", "67890" }, vDps.ConvertAll(d => d.DPID));
            Assert.Equal("Y", vDps[0].MULTIPLEDP);
            Assert.Equal(0, Sent("sp_multipledpsettings")["infirmnumber"]);
        }
    }

    public class ProfileSettingsBLLTests
    {
        [Fact]
        public void GetProfileSettingsListsTheUsersDownloadFolderAndSorting()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getprofiledetails", Table("NMASTERSORTING,NREPORTSORTING,CDOWNLOADDIRECTORY,CUSERID", Row(2, 1, @"D:\Downloads", "CLERK")));

            // GetProfileSettings also returns a plain list; the one scripted row yields exactly
            // one settings object.
            ProfileSettingsSC vProfile = Assert.Single(new ProfileSettingsBLL(User()).GetProfileSettings(1));

            Assert.Equal(2, vProfile.NMASTERSORTING);
            Assert.Equal(@"D:\Downloads", vProfile.CDOWNLOADDIRECTORY);
            Assert.Equal(1, Sent("sp_getprofiledetails")["infirmnumber"]);
        }
    }

    public class ReportNotesBLLTests
    {
        [Fact]
        public void GetReportNotesNumbersTheStatementsAndKeepsSixLinesEach()
        {
            OracleStandIn.Reset();
            // The six note columns of each row become one statement. Blank columns are kept, so a
            // statement has six lines even when most are empty.
            OracleStandIn.Answer("sp_getreportnotes",
                Table("CNOTES1,CNOTES2,CNOTES3,CNOTES4,CNOTES5,CNOTES6", Row("Bill note", "", "", "", "", "Last"), Row("Holding note", "", "", "", "", "")));

            List<ReportNotesSC> vNotes = new ReportNotesBLL(User()).GetReportNotes(1);

            // StatementNo counts rows from 0 in the order returned: the bill row is 0 and the
            // holding row is 1.
            Assert.Equal(new[] { 0, 1 }, vNotes.ConvertAll(n => n.StatementNo));
            Assert.Equal(6, vNotes[0].Statement.Count);
            Assert.Equal("Last", vNotes[0].Statement[5].Notes);
            Assert.Equal("Holding note", vNotes[1].Statement[0].Notes);
            Assert.Equal(1, Sent("sp_getreportnotes")["infirmnumber"]);
        }
    }

    public class SetBranchProfileBLLTests
    {
        [Fact]
        public void GetBranchProfileGivesTheBranchProfilesAndOperators()
        {
            OracleStandIn.Reset();
            // The procedure returns operators first and profiles second, but the reply swaps them:
            // profiles at index 0, operators at index 1.
            OracleStandIn.Answer("sp_BranchProfile",
                Table("COPERATOR", Row("CLERK")),
                Table("cbranchcode,cbranchname,cshowsignature,cshowexcel,cissuedistoho", Row("PN", "Pune", "Y", "N", "Y")));

            ListContainer vReply = Unpack<ListContainer>(new SetBranchProfileBLL(User()).GetBranchProfile(1, "2026-2027", "CLERK"));

            SetBranchProfileSC vProfile = Assert.Single((List<SetBranchProfileSC>)vReply[0]);
            Assert.Equal("Pune", vProfile.CBRANCHNAME);
            Assert.Equal("Y", vProfile.cissuedistoho);
            Assert.Single((List<BranchOperatorSC>)vReply[1]);
            // The operator name is sent as given; here it is already upper case.
            Assert.Equal("CLERK", Sent("sp_BranchProfile")["icOperatorName"]);
        }

        [Fact]
        public void GetBranchProfileReportsNoProfiles()
        {
            // Nothing is scripted for sp_BranchProfile, so GetBranchProfile finds no profile rows
            // and throws instead of returning an empty reply.
            OracleStandIn.Reset();

            CustomException vError = Assert.Throws<CustomException>(() => new SetBranchProfileBLL(User()).GetBranchProfile(1, "2026-2027", "CLERK"));

            Assert.Contains("No Data Found", vError.Message);
        }
    }

    public class SetMenuOptionsBLLTests
    {
        [Fact]
        public void GetQuickLaunchListsTheUsersQuickLaunchMenus()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getquickmenu", Table("NMENUINDEX", Row("12"), Row("40")));

            var vMenus = Unpack<List<MenuSC>>(new SetMenuOptionsBLL(User()).GetQuickLaunch("clerk", 1));

            Assert.Equal(new[] { "12", "40" }, vMenus.ConvertAll(m => m.ID));
            Assert.Equal("CLERK", Sent("sp_getquickmenu")["icuser"]);
        }
    }

    public class SetUserMenuRolesBLLTests
    {
        /// <summary>
        /// The 28 columns of a menu-role row, in the order Role fills them.
        /// </summary>
        private const string RoleColumns = "nmenuindex,ccontrolname,ccaptionprompt,COPERATOR,cmenuauthorised,ISALLCOL,ISADDVISIBLE,ISEDITVISIBLE,ISDELETEVISIBLE,ISIMPORTVISIBLE,ISEXPORTVISIBLE,ISVERIFYVISIBLE,ISUNVERIFYVISIBLE,ISOTHERSVISIBLE,croledesc,ISADDCOL,ISEDITCOL,ISDELETECOL,ISIMPORTCOL,ISEXPORTCOL,ISVERIFYCOL,ISUNVERIFYCOL,ISOTHERSCOL,CCHECKOPERATOR,CISDBAUSER,cisdisablemask,CFUNCTIONALROLE,CSHOWCDSLCHGSINBILL";

        /// <summary>
        /// Builds one row that marks the menu authorised and shows its add, edit and delete
        /// buttons. The remaining visibility and column flags are N, apart from the three given:
        /// ISALLCOL, ISADDCOL and CCHECKOPERATOR. Control name and caption both take the menu name.
        /// </summary>
        private static object[] Role(string vMenu, string vOperator, string vAll, string vAdd, string vCheckOperator)
        {
            return Row("1", vMenu, vMenu, vOperator, "Y", vAll, "Y", "Y", "Y", "N", "N", "N", "N", "N", "Clerk", vAdd, "N", "N", "N", "N", "N", "N", "N", vCheckOperator, "N", "N", "", "N");
        }

        [Fact]
        public void GetUserMenuRolesKeepsTheUsersMenusAndTheCheckedOnes()
        {
            OracleStandIn.Reset();
            // Two rows belong to CLERK; the third is an AUDIT row with CCHECKOPERATOR set to Y.
            OracleStandIn.Answer("sp_getmenuroleswpf",
                Table(RoleColumns, Role("mnuClient", "CLERK", "Y", "N", "N"), Role("mnuBill", "CLERK", "N", "Y", "N"), Role("mnuAudit", "AUDIT", "N", "N", "Y")));

            ListContainer vReply = Unpack<ListContainer>(new SetUserMenuRolesBLL(User()).GetUserMenuRoles(1, "clerk", "N"));

            var vMenus = (List<MenuSC>)vReply[0];
            // Only CLERK's rows land in the first list, in row order, even though the user was
            // passed as clerk.
            Assert.Equal(new[] { "mnuClient", "mnuBill" }, vMenus.ConvertAll(m => m.MenuName));
            // "All" grants the delete role too.
            Assert.True(vMenus[0].IsDeleteRole);
            Assert.False(vMenus[1].IsDeleteRole);
            Assert.True(vMenus[1].IsAddRole);
            // The AUDIT row with CCHECKOPERATOR Y forms the second list on its own.
            Assert.Equal("mnuAudit", Assert.Single((List<MenuSC>)vReply[1]).MenuName);
            LoggedCommand vCall = Sent("sp_getmenuroleswpf");
            Assert.Equal("CLERK", vCall["icuserid"]);
            // With N as the login argument, the procedure receives iclogin as N~N.
            Assert.Equal("N~N", vCall["iclogin"]);
        }

        [Fact]
        public void GetUserMenuRolesReportsAUserWithoutMenus()
        {
            OracleStandIn.Reset();

            // A user with no menu rows is an error rather than an empty reply.
            CustomException vError = Assert.Throws<CustomException>(() => new SetUserMenuRolesBLL(User()).GetUserMenuRoles(1, "clerk", "N"));

            Assert.Contains("No Data Found", vError.Message);
        }
    }

    public class UserMenuRightsBLLTests
    {
        [Fact]
        public void GetUserMenuRightsGivesTheUsersAndTheirMenuRights()
        {
            OracleStandIn.Reset();
            // Two result sets: the users with their account state, then one row per menu right
            // with up to six menu-path levels (CMENU1 to CMENU6).
            OracleStandIn.Answer("sp_updatemenutreereport",
                Table("USERNAME,ACCOUNT_STATUS,PROFILE,account_expired,cisdisablemask", Row("CLERK", "OPEN", "DEFAULT", "N", "N")),
                Table("NFIRMNUMBER,COPERATOR,CMENUCAPTION,CMENUNAME,CMENU1,CMENU2,CMENU3,CMENU4,CMENU5,CMENU6,CRIGHTSASSIGNED,CATHORISED",
                    Row(1, "CLERK", "Client", "mnuClient", "Masters", "Client", "", "", "", "", "ADD,EDIT,", "Y")));

            ListContainer vReply = Unpack<ListContainer>(new UserMenuRightsBLL(User()).GetUserMenuRights(1, "CLERK"));

            // Unlike GetUsers, Account_Locked here holds the raw ACCOUNT_STATUS text (OPEN) rather
            // than a Y/N flag.
            Assert.Equal("OPEN", Assert.Single((List<MenuSC>)vReply[0]).Account_Locked);
            UserMenuRightsSC vRights = Assert.Single((List<UserMenuRightsSC>)vReply[1]);
            // The trailing comma of the rights is dropped.
            Assert.Equal("ADD,EDIT", vRights.CRIGHTSASSIGNED);
            Assert.Equal("Masters", vRights.CMENU1);
            // The user is sent in icuser exactly as given.
            Assert.Equal("CLERK", Sent("sp_updatemenutreereport")["icuser"]);
        }
    }
}
