/*
 * Tests changing the CDSL charge code for a list of accounts. The first test grants DBA rights and
 * saves. The account text in CFILENAME is written to an upload file, and sp_changefeescode
 * receives that file's name, the old expiry date formatted dd/MM/yyyy, the new code and an
 * entire-client flag. The second test withholds the CDSLCHGSVAROTHERS role and expects a refusal
 * before any package call.
 */
using System;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class CDSLChargesVariationBLLTests
    {
        [Fact]
        public void SaveCDSLChargesVariationDetailsWritesTheAccountsFileAndChangesTheChargeCode()
        {
            using (UploadFolder vUpload = new UploadFolder())
            {
                OracleStandIn.Reset();
                // With DBA rights granted the role check does not block the save.
                GrantDba();
                OracleStandIn.Answer("sp_changefeescode").Out("ocresult", "Charge code changed for 2 accounts");
                var vVariation = new CDSLChargesVariationSC
                {
                    NFIRMNUMBER = 1, OLDEXPDATE = new DateTime(2026, 3, 31), OldCDSLCHRGCODE = "*CDSL1", NEWCDSLCHRGCODE = 7,
                    CFILENAME = "1201090000000011\r\n1201090000000012"
                };

                Assert.Equal("Charge code changed for 2 accounts", new CDSLChargesVariationBLL(User()).SaveCDSLChargesVariationDetails(vVariation, "X"));

                LoggedCommand vCall = Sent("sp_changefeescode");
                // The written file repeats the two account lines, CRLF included.
                Assert.Equal("1201090000000011\r\n1201090000000012", vUpload.Read((string)vCall["icfilename"]).TrimEnd());
                // The old expiry date of 31 March 2026 is sent as text in dd/MM/yyyy form.
                Assert.Equal("31/03/2026", vCall["icstartdate"]);
                Assert.Equal("Y", vCall["icentireclient"]);
                // The numeric new code 7 is sent as icnewchragecode.
                Assert.Equal(7, vCall["icnewchragecode"]);
            }
        }

        [Fact]
        public void SaveCDSLChargesVariationDetailsIsRefusedToAUserWithoutTheRole()
        {
            OracleStandIn.Reset();
            LackRole("CDSLCHGSVAROTHERS");

            CustomException vError = Assert.Throws<CustomException>(() => new CDSLChargesVariationBLL(User())
                .SaveCDSLChargesVariationDetails(new CDSLChargesVariationSC { NFIRMNUMBER = 1, CFILENAME = string.Empty }, "X"));

            Assert.StartsWith("Permission denied", vError.Message);
            // The role is looked up by role name and grantee in SQL text.
            Assert.Contains(OracleStandIn.Log, c => c.CommandText.Contains("granted_role= 'CDSLCHGSVAROTHERS' and grantee = 'DPUSER'"));
            // No pk_chargecodevariation command is logged, so the refusal comes before any change
            // is attempted.
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("pk_chargecodevariation"));
        }
    }
}
