using System;
using System.Collections.Generic;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class BOSetupInternalBLLTests : IDisposable
    {
        // As the service does for a call: the user whose upload folder the revoke file goes to.
        private readonly UploadFolder mUpload = new UploadFolder();

        /// <summary>
        /// xUnit builds a new instance of this class for every test and calls Dispose after it, so
        /// each test gets its own upload folder and never sees a file left by another test.
        /// </summary>
        public void Dispose()
        {
            mUpload.Dispose();
        }

        [Fact]
        public void GetBOInternalRejectDataListsTheFirmsRejectedSetups()
        {
            // Reset comes first so that no answers or logged commands from an earlier test can
            // match the fragments used here.
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_internalrejection.sp_getboreject",
                Table("nfirmnumber,ndpid,cclientboid,cclientname,ntransaction,nrejectioncode,crejectiondesc,cremarks,crejectstatus,crejectedby,crevokedby,drejectdate,drevokeddate",
                    Row(1, 12345L, "1201234500000001", "Asha Rao", 7, 14, "PAN missing", "resubmit", "R", "CHECKER", null, new DateTime(2026, 12, 1), null)));

            // The first element of the reply is the list of reject rows built from the scripted
            // table.
            ListContainer vReply = Unpack<ListContainer>(new BOSetupInternalRejectBLL(User()).GetBOInternalRejectData(1));

            BOSetupInternalRejectSC vReject = Assert.Single((List<BOSetupInternalRejectSC>)vReply[0]);
            Assert.Equal("1201234500000001", vReject.CCLIENTBOID);
            // The numeric rejection code 14 comes back as the string "14".
            Assert.Equal("14", vReject.CREJECTIONCODE);
            Assert.Equal(new DateTime(2026, 12, 1), vReject.DREJECTDATE);
            // A null revoke date in the row stays null on the model and does not become a default
            // date.
            Assert.Null(vReject.DREVOKEDATE);
            // The firm number argument is sent as the infirmnumber parameter.
            Assert.Equal(1, Sent("sp_getboreject")["infirmnumber"]);
        }

        [Fact]
        public void SaveBOInternalRevokeWritesTheUploadAndHandsItsNameToTheProcedure()
        {
            OracleStandIn.Reset();
            // GrantDba comes before the save. The refusal test below answers the dba-role count
            // with 0 and an empty role list, so without the grant this call would be refused too.
            GrantDba();
            OracleStandIn.Answer("dpcdsl.pk_internalrejection.sp_borevoke").Out("ocresult", "Revoked 1 record(s)");

            string vResult = new BOSetupInternalRevokeBLL(User()).SaveBOInternalRevoke(1, "E", "1201234500000001", "/data/revoke");

            Assert.Equal("Revoked 1 record(s)", vResult);
            LoggedCommand vSave = Sent("sp_borevoke");
            // The written file's name ends with the icfilename value sent to sp_borevoke.
            // Subfolders are searched as well, and Assert.Single requires exactly one match.
            string vFile = Assert.Single(Directory.GetFiles(mUpload.Folder, "*" + vSave["icfilename"], SearchOption.AllDirectories));
            // The file holds the BO id. Trim lets a trailing newline pass.
            Assert.Equal("1201234500000001", File.ReadAllText(vFile).Trim());
            // The action code and the directory are passed to the procedure unchanged.
            Assert.Equal("E", vSave["icuact"]);
            Assert.Equal("/data/revoke", vSave["icfiledirectory"]);
        }

        [Fact]
        public void SaveBOInternalRevokeIsRefusedWhenTheRoleIsNotListed()
        {
            OracleStandIn.Reset();
            // A zero dba-role count together with an empty menu-roles result is the case in which
            // the role is missing.
            OracleStandIn.Answer("granted_role=upper('dba')", Table("CNT", Row(0)));
            OracleStandIn.Answer("from TBLCDSLMENUROLES", Table("CROLECODE"));

            CustomException vError = Assert.Throws<CustomException>(() => new BOSetupInternalRevokeBLL(User()).SaveBOInternalRevoke(1, "E", "1201234500000001", "/data/revoke"));

            Assert.Contains("Role does not exist in Roles Lookup", vError.Message);
            // The refusal happens before sp_borevoke is sent, so nothing is revoked.
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_borevoke"));
        }

        [Fact]
        public void GetBOInternalRevokeDataReportsNoDataForAnEmptyAnswer()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_internalrejection.sp_getborevoke",
                Table("cclientboid,cclientname,DREJECTDATE,cbranchcode,cfamilycode,cmaker"));

            CustomException vError = Assert.Throws<CustomException>(() => new BOSetupInternalRevokeBLL(User()).GetBOInternalRevokeData(1));

            Assert.Equal("No Data Found", vError.Message);
            Assert.Equal(1, Sent("sp_getborevoke")["infirmnumber"]);
        }
    }
}
