/*
 * Checks the CSV client import. The CSV text is written to an upload file whose name goes to
 * sp_bodataimport. The procedure's ocresult comes back as a one-item string list at index 0, and
 * its rows as imported accounts at index 1.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ClientDataImportBycsvBLLTests
    {
        [Fact]
        public void GetDataForClientImportWritesTheCsvAndGivesTheImportedAccounts()
        {
            using (UploadFolder vUpload = new UploadFolder())
            {
                OracleStandIn.Reset();
                // DBA rights are granted so the import is not stopped by a role check.
                GrantDba();
                OracleStandIn.Answer("sp_bodataimport",
                    Table("cclientboid,cclientname,cstatus", Row("1201090000000011", "Asha Rao", "Imported"), Row("1201090000000012", "Ravi Rao", "Rejected")))
                    .Out("ocresult", "2 records read");
                const string Csv = "BOID,NAME\r\n1201090000000011,Asha Rao\r\n1201090000000012,Ravi Rao";

                // The third argument, "C", is the option the procedure receives.
                ListContainer vReply = Unpack<ListContainer>(new ClientDataImportBycsvBLL(User()).GetDataForClientImport(1, "I", "C", Csv, " "));

                // The ocresult text arrives wrapped in a list of one.
                Assert.Equal(new List<string> { "2 records read" }, (List<string>)vReply[0]);
                var vAccounts = (List<ClientDataImportcsvSC>)vReply[1];
                Assert.Equal(new[] { "Imported", "Rejected" }, vAccounts.ConvertAll(a => a.CSTATUS));
                // Row order is kept, and cclientboid is read into CCLIENTID.
                Assert.Equal("1201090000000012", vAccounts[1].CCLIENTID);
                LoggedCommand vCall = Sent("sp_bodataimport");
                // The CSV, header line included, is written to the file named by the FILENAME
                // parameter.
                Assert.Equal(Csv, vUpload.Read((string)vCall["FILENAME"]).TrimEnd());
                Assert.Equal("C", vCall["ICOPTION"]);
            }
        }
    }
}
