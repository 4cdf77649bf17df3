/*
 * Checks that GetDataForRemoveInactiveClient writes the newline-separated reference numbers to an
 * upload file and calls sp_getremoveiaclients with that file's name. It returns three items: the
 * ocresult message, the removed accounts and the refused accounts.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class RemoveInactiveClientBLLTests
    {
        [Fact]
        public void GetDataForRemoveInactiveClientGivesTheRemovedAndTheRefusedAccounts()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_getremoveiaclients",
                    Table("NFIRMNUMBER,CDPINTERNALREFERENCENO,DACCOUNTOPENINGDATE,CUSER,CMACHINEIP,CCLIENTNAME", Row(1m, "REF001", new DateTime(2020, 1, 6), "CLERK", "10.0.0.5", "ASHA RAO")),
                    Table("CDPINTERNALREFERENCENO,DACCOUNTOPENINGDATE,CREMARKS", Row("REF002", new DateTime(2021, 2, 7), "Holding exists")))
                    .Out("ocresult", "OK 1 removed");

                ListContainer vReply = Unpack<ListContainer>(new RemoveInactiveClientBLL(vFolder.User).GetDataForRemoveInactiveClient(1, "REF001\nREF002"));

                // Item 0 is a one-entry list holding ocresult without its first word.
                Assert.Equal("1 removed", Assert.Single((List<string>)vReply[0]));
                // Both result sets map to RemoveInactiveClientSC; the first fills CMACHINEIP and
                // the second fills CREMARKS.
                Assert.Equal("10.0.0.5", Assert.Single((List<RemoveInactiveClientSC>)vReply[1]).CMACHINEIP);
                Assert.Equal("Holding exists", Assert.Single((List<RemoveInactiveClientSC>)vReply[2]).CREMARKS);
                Assert.StartsWith("REF001\nREF002", vFolder.OnlyFile());
                // The procedure gets the file's name, not the list text.
                Assert.NotEqual("REF001\nREF002", Sent("sp_getremoveiaclients")["icimportfilename"]);
            }
        }
    }
}
