/*
 * Tests ExportOpeningBalanceBLL.getExportOpeningBalance on the sp_opbaltrf transfer. An ocresult
 * of OK lets the balance rows through to slot 0, and an ocresult starting with Error becomes a
 * CustomException carrying the text after it.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class ExportOpeningBalanceBLLTests
    {
        [Fact]
        public void GetExportOpeningBalanceCarriesTheBalancesIntoTheNewYear()
        {
            OracleStandIn.Reset();
            // One balance row, with the ocresult output set to OK.
            OracleStandIn.Answer("dpcdsl.sp_opbaltrf",
                Table("CBRANCHCODE,CACCOUNTCODE,CACCOUNTNAME,NDEBITAMOUNT,NCREDITAMOUNT", Row("HO", "C001", "ASHA RAO", 1500.5m, 0m)))
                .Out("ocresult", "OK");

            // The third argument is sent as ICOLDFINYEAR and the last as ICBALADJACCT.
            ListContainer vReply = Unpack<ListContainer>(new ExportOpeningBalanceBLL(User())
                .getExportOpeningBalance(1, "E", "2025-2026", "D", "2026-2027", "SUSPENSE"));

            ExportOpeningBalanceSC vBalance = Assert.Single((List<ExportOpeningBalanceSC>)vReply[0]);
            Assert.Equal("C001", vBalance.CACCOUNTCODE);
            Assert.Equal(1500.5, vBalance.NDEBITAMOUNT);
            LoggedCommand vCall = Sent("sp_opbaltrf");
            Assert.Equal("2025-2026", vCall["ICOLDFINYEAR"]);
            Assert.Equal("SUSPENSE", vCall["ICBALADJACCT"]);
        }

        [Fact]
        public void AnErrorTheTransferAnswersWithReachesTheScreen()
        {
            OracleStandIn.Reset();
            // An empty result set with an Error ocresult; the text after "Error :" must reach the
            // exception message.
            OracleStandIn.Answer("dpcdsl.sp_opbaltrf", Table("CBRANCHCODE,CACCOUNTCODE,CACCOUNTNAME,NDEBITAMOUNT,NCREDITAMOUNT"))
                .Out("ocresult", "Error : year 2025-2026 is not closed");

            CustomException vError = Assert.Throws<CustomException>(() => new ExportOpeningBalanceBLL(User())
                .getExportOpeningBalance(1, "E", "2025-2026", "D", "2026-2027", "SUSPENSE"));

            Assert.Contains("year 2025-2026 is not closed", vError.Message);
        }
    }
}
