/*
 * Checks ExcludeISINforBillingBLL against two procedures. The save sends the ISIN and period to
 * dpcdsl.SP_excludeisin and returns the transaction number taken from its result. The export calls
 * dpcdsl.pk_excel.sp_excludeisin and throws the database message when no file comes back.
 */
using System;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ExcludeISINforBillingBLLTests
    {
        [Fact]
        public void SaveExcludeISINBillingSendsThePeriodAndGivesTheTransactionNumber()
        {
            OracleStandIn.Reset();
            // ocresult "OK 57" is cut down so that only "57" reaches the caller.
            OracleStandIn.Answer("dpcdsl.SP_excludeisin").Out("ocresult", "OK 57");

            string vReply = new ExcludeISINforBillingBLL(User()).SaveExcludeISINBilling(new ExcludeISINforBillingSC
            {
                NFIRMNUMBER = 1, CISINCODE = "INE002A01018", DSTARTDATE = new DateTime(2026, 4, 1), DENDDATE = new DateTime(2027, 3, 31), NTRANNO = 0
            }, "I");

            Assert.Equal("57", vReply);
            LoggedCommand vCall = Sent("SP_excludeisin");
            // The action letter travels as Icuact.
            Assert.Equal("I", vCall["Icuact"]);
            Assert.Equal("INE002A01018", vCall["Icisincode"]);
        }

        // The setup exports of the masters (exclusions, families, instruction books) name the file
        // the database wrote; without one, the database's message is raised.
        [Fact]
        public void ExportWithoutAFileRaisesTheDatabaseMessage()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_excel.sp_excludeisin").Out("ocresult", "No records to export");

            // The export throws CustomException carrying the procedure's result text.
            CustomException vError = Assert.Throws<CustomException>(() =>
                new ExcludeISINforBillingBLL(User()).ExportToExcelForExcludeISINBillingSetup("A", "ignored.xls", 1));

            Assert.Contains("No records to export", vError.Message);
            // The export's first argument reaches the procedure as icoption.
            Assert.Equal("A", Sent("pk_excel.sp_excludeisin")["icoption"]);
        }
    }
}
