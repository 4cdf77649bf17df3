/*
 * Tests three admin BLL classes that each read one procedure: the CDSL API settings, a user's
 * hidden-client list and the open database sessions. For the first two, a missing or empty answer
 * must raise a CustomException whose message contains "No Data Found".
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BLL.Admin;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Admin
{
    public class APISettingForCDSLExportBLLTests
    {
        [Fact]
        public void GetCDSLAPISettingsGivesTheSettingsWithThePasswordDecrypted()
        {
            OracleStandIn.Reset();
            // The password column holds text made by EncryptionUtility.Encrypt, and
            // GetCDSLAPISettings must hand it back decrypted in CCDSLAPIREQPWD.
            OracleStandIn.Answer("sp_getcdslapisetting",
                Table("NFIRMNUMBER,NDPID,CCDSLAPIAUTHURL,CCDSLAPIUPLOADURL,CCDSLAPISTATUSURL,CCDSLAPIREQUSER,CCDSLAPIREQPWD,CCDSLAPIREQKEY,CCDSLAPIRESURL,CCDSLAPIREFURL,CCDSLAPIOPERTORID,CAPIUPLOADTYPE",
                    Row(1, 12345L, "https://auth.example", "https://upload.example", "https://status.example", "apiuser", EncryptionUtility.Encrypt("api secret"), "KEY1", "", "", "OP1", "BO")));

            ListContainer vReply = Unpack<ListContainer>(new APISettingForCDSLExportBLL(User()).GetCDSLAPISettings());

            APISettingsSC vSettings = Assert.Single((List<APISettingsSC>)vReply[0]);
            Assert.Equal("api secret", vSettings.CCDSLAPIREQPWD);
            Assert.Equal("https://upload.example", vSettings.CCDSLAPIUPLOADURL);
            // NDPID keeps the long value given in the row.
            Assert.Equal(12345L, vSettings.NDPID);
            Assert.Single(OracleStandIn.Log, c => c.CommandText.EndsWith("sp_getcdslapisetting"));
        }

        [Fact]
        public void GetCDSLAPISettingsReportsNoSettings()
        {
            // No answer is registered after Reset, and the BLL must turn the missing rows into a
            // CustomException.
            OracleStandIn.Reset();

            CustomException vError = Assert.Throws<CustomException>(() => new APISettingForCDSLExportBLL(User()).GetCDSLAPISettings());

            Assert.Contains("No Data Found", vError.Message);
        }
    }

    public class AccountLevelSecurityBLLTests
    {
        [Fact]
        public void GetHideClientListMarksTheHiddenClients()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getHideclientlist",
                Table("cclientname,cclientboid,CHIDECLIENT", Row("Asha Rao", "1201234500000001", "Y"), Row("Ravi Rao", "1201234500000002", "N")));

            ListContainer vReply = Unpack<ListContainer>(new AccountLevelSecurityBLL(User()).GetHideClientList(1, "clerk"));

            var vClients = (List<AccordLevelSecuritySC>)vReply[0];
            // CHIDECLIENT "Y" sets ChkHide, and "N" leaves it false.
            Assert.True(vClients[0].ChkHide);
            Assert.False(vClients[1].ChkHide);
            LoggedCommand vCall = Sent("sp_getHideclientlist");
            // The user argument "clerk" is upper-cased to "CLERK" before it goes out as icuser.
            Assert.Equal("CLERK", vCall["icuser"]);
            Assert.Equal(1, vCall["infirmnumber"]);
        }

        [Fact]
        public void GetHideClientListReportsAnEmptyList()
        {
            OracleStandIn.Reset();
            // Columns with no rows count as no data, just like a missing answer.
            OracleStandIn.Answer("sp_getHideclientlist", Table("cclientname,cclientboid,CHIDECLIENT"));

            CustomException vError = Assert.Throws<CustomException>(() => new AccountLevelSecurityBLL(User()).GetHideClientList(1, "clerk"));

            Assert.Contains("No Data Found", vError.Message);
        }
    }

    public class ActiveOlineUserBLLTests
    {
        [Fact]
        public void GetActiveOlineUsersListsTheOpenSessions()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_ActiveUsers",
                Table("USERNAME,OSUSER,TERMINAL,MODULE,LOGON_TIME,STATUS", Row("CLERK", "clerk", "PC-07", "BelmeRa.exe", "18/12/2026 09:10", "ACTIVE")));

            // This reply unpacks to a List<object> rather than a ListContainer, and its single
            // entry is the session list.
            var vReply = Unpack<List<object>>(new ActiveOlineUserBLL(User()).GetActiveOlineUsers());

            ActiveOlineUserSC vSession = Assert.Single((List<ActiveOlineUserSC>)Assert.Single(vReply));
            // Each session row maps column for column, TERMINAL and STATUS included.
            Assert.Equal("PC-07", vSession.TERMINAL);
            Assert.Equal("ACTIVE", vSession.STATUS);
            Assert.Single(OracleStandIn.Log, c => c.CommandText.EndsWith("sp_ActiveUsers"));
        }
    }
}
