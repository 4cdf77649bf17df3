/*
 * Checks that saving a GST income journal voucher writes its lines to an upload file, calls the
 * update procedure and returns the voucher number that the procedure gives back in ocresult.
 */
using System;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class JournalVoucherForGSTNINcomeBLLTests
    {
        [Fact]
        public void SaveJournalVoucherDetailsForGSTNIncomeUploadsTheLinesAndAnswersTheVoucher()
        {
            // The UploadFolder is disposed at the end of the using block, after the file the BLL
            // wrote has been read back.
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("sp_updatejournal").Out("ocresult", "JV/26/0042");

                // FILENAME holds the CSV lines themselves, one debit and one credit of 1180, and
                // not a path.
                JournalVoucherParam vParam = new JournalVoucherParam { UACT = "I", NFIRMNUMBER = 1, CFINANCIALYEAR = "2026-2027", DLEDGERDATE = new DateTime(2027, 2, 3), CBRANCHCODE = "HO", FILENAME = "C0001,D,1180\nGST01,C,1180" };
                string vVoucher = new JournalVoucherForGSTNINcomeBLL(User()).SaveJournalVoucherDetailsForGSTNIncome(vParam);

                Assert.Equal("JV/26/0042", vVoucher);
                LoggedCommand vSent = Sent("sp_updatejournal");
                Assert.Equal("03/02/2027", vSent["idledgerdate"]);
                // icALLOWINVNo is sent as "Y" even though the parameter object sets nothing for
                // it.
                Assert.Equal("Y", vSent["icALLOWINVNo"]);
                Assert.Equal("C0001,D,1180\nGST01,C,1180", vFolder.Read((string)vSent["icfilename"]).Trim());
            }
        }
    }
}
