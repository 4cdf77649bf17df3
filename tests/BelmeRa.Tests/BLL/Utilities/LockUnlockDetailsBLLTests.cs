/*
 * Tests that LockUnlockDetailsBLL.SaveLockUnlockDetails sends each lock date under its own
 * parameter and returns the ocresult text after OK.
 */
using System;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class LockUnlockDetailsBLLTests
    {
        [Fact]
        public void SaveLockUnlockDetailsSendsEachLockDate()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.sp_lockunlock").Out("ocresult", "OK Locked");
            DateTime vDate = new DateTime(2026, 3, 31);

            // The bill and journal voucher dates differ from the shared date, so their parameters
            // can be told apart; the last argument goes out as IFINANCIALYEAR.
            string vResult = new LockUnlockDetailsBLL(User()).SaveLockUnlockDetails(new LockUnlockDetailsSC
            {
                NFIRMNUMBER = 1, TRANSACTIONDATE = vDate, HOLDINGDATE = vDate, BILLDATE = new DateTime(2026, 2, 28), INSTRUCTIONDATE = vDate,
                CASHBANKRECEIPTDATA = vDate, CASHBANKPAYMENTDATA = vDate, JOURNALVOUCHERDATE = new DateTime(2026, 3, 15), APPLYTOALLDP = 1
            }, "E", "2025-2026");

            Assert.Equal("Locked", vResult);
            LoggedCommand vCall = Sent("sp_lockunlock");
            Assert.Equal("28/02/2026", vCall["IDBILLDATE"]);
            Assert.Equal("15/03/2026", vCall["IDJVDATE"]);
            Assert.Equal("2025-2026", vCall["IFINANCIALYEAR"]);
            // APPLYTOALLDP is compared as an int through Convert, whatever numeric type it is sent
            // as.
            Assert.Equal(1, Convert.ToInt32(vCall["INAPPLYTOALLDP"]));
        }
    }
}
