/*
 * Checks the opening-balance import against OracleStandIn. The CSV text in CFilename is written to
 * a file in the upload folder. The procedure gets that file's name together with the start date
 * and the temporary account. Its result table and its message come back as the first two entries
 * of the container.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Tests.BLL.Transactions;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class OpeningBalanceMasterBLLTests
    {
        [Fact]
        public void ImportOpeningBalanceMasterWritesTheBalancesAndAnswersTheImportedRows()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("Sp_impopeningbalsl", Table("CACCOUNTCODE,CACCOUNTNAME,NDEBITAMOUNT,NCREDITAMOUNT,CDEBITCREDIT,CBRANCHCODE",
                    Row("CASH", "Cash in hand", 1500.5, 0.0, "D", "HO"),
                    Row("CAPITAL", "Capital account", 0.0, 1500.5, "C", "HO")))
                    .Out("ocresult", "OK 2 balances imported");
                // CFilename carries the file's content, not a name; the BLL chooses the name of
                // the file it writes.
                OpeningBalMstrSCParam vImport = new OpeningBalMstrSCParam
                {
                    NFIRMNUMBER = 1, CFinancialyear = "2026-2027", DStartdate = new DateTime(2026, 4, 1), CTEMPACC = "SUSPENSE",
                    CFilename = "CASH,1500.50,D\r\nCAPITAL,1500.50,C"
                };

                ListContainer vReply = Unpack<ListContainer>(new OpeningBalanceMasterBLL(User()).ImportOpeningBalanceMaster(vImport));

                var vBalances = (List<OpeningBalanceMasterSC>)vReply[0];
                Assert.Equal(new[] { "CASH", "CAPITAL" }, vBalances.ConvertAll(b => b.CACCOUNTCODE));
                Assert.Equal(1500.5, vBalances[1].NCREDITAMOUNT);
                Assert.Equal("C", vBalances[1].CDEBITCREDIT);
                Assert.Equal("2 balances imported", vReply[1]);
                // The balances go to a file of the upload folder, and the procedure gets its name.
                LoggedCommand vCall = Sent("Sp_impopeningbalsl");
                string vFileName = (string)vCall["Icfilename"];
                // A line break follows the last line of content in the written file.
                Assert.Equal("CASH,1500.50,D\r\nCAPITAL,1500.50,C" + Environment.NewLine, vFolder.Read(vFileName));
                // The start date goes as dd/MM/yyyy text, so 1 April 2026 becomes "01/04/2026".
                Assert.Equal("01/04/2026", vCall["Idstartdate"]);
                Assert.Equal("SUSPENSE", vCall["Ictempac"]);
            }
        }
    }
}
