/*
 * Checks both paths of SetAndRemoveFlagBLL: reading clients through sp_getdigitalflag for the
 * SetDigitalFlag window, and saving for the RemoveDigitalFlag window. The save runs
 * sp_removedigitalstatus, and a dba role query must also appear in the log.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class SetAndRemoveFlagBLLTests
    {
        [Fact]
        public void GetSetAndRemoveFlagDetailsForTheDigitalFlagListsTheClientsAndTheirStatus()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_getdigitalflag",
                Table("CCLIENTBOID,CCLIENTNAME,CLDCLIENTCODE,CPOAID,CEMAILADDRESS,BRANCHNAME,FAMILYNAME,CDIGITALSTATUS", Row("1201234500000001", "ASHA RAO", "AR01", "P1", "asha@contoso.example", "Pune", "Rao", "N")));

            ListContainer vReply = Unpack<ListContainer>(new SetAndRemoveFlagBLL(User()).GetSetAndRemoveFlagDetails(1, "Y", "SetDigitalFlag"));

            SetAndRemoveFlagSC vClient = Assert.Single((List<SetAndRemoveFlagSC>)vReply[0]);
            // The BRANCHNAME column maps to CBRANCHNAME.
            Assert.Equal("Pune", vClient.CBRANCHNAME);
            Assert.Equal("N", vClient.CDIGITALSTATUS);
            // The second argument, "Y", reaches icsetflag.
            Assert.Equal("Y", Sent("sp_getdigitalflag")["icsetflag"]);
        }

        [Fact]
        public void SaveSetAndRemoveFlagDetailsRemovingTheDigitalFlagRunsTheRemoval()
        {
            OracleStandIn.Reset();
            GrantDba();
            OracleStandIn.Answer("dpcdsl.sp_removedigitalstatus").Out("ocresult", "OK 1 flag removed");

            // CWINDOWTYPE picks the procedure: "RemoveDigitalFlag" leads to
            // sp_removedigitalstatus.
            string vResult = new SetAndRemoveFlagBLL(User()).SaveSetAndRemoveFlagDetails(
                new SetAndRemoveFlagSCParam { CWINDOWTYPE = "RemoveDigitalFlag", NFIRMNUMBER = 1, NCount = 1, CFILENAME = "flags.csv" });

            // ocresult "OK 1 flag removed" comes back without its first word.
            Assert.Equal("1 flag removed", vResult);
            LoggedCommand vCall = Sent("sp_removedigitalstatus");
            Assert.Equal("flags.csv", vCall["icimportfilename"]);
            // incnt is logged as -1 although NCount is 1, so the value there does not come from
            // NCount.
            Assert.Equal(-1L, System.Convert.ToInt64(vCall["incnt"]));
            Assert.Contains(OracleStandIn.Log, c => c.CommandText.Contains("granted_role=upper('dba')"));
        }
    }
}
