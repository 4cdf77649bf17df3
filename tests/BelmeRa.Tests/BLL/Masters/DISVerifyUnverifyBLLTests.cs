/*
 * Covers DISVerifyUnverifyBLL in three cases: the read of slip books and powers of attorney for
 * verification, the "No Data Found" error on an empty read, and the role check before a save. The
 * read calls one procedure whose two result tables become two lists. The save first queries
 * TBLCDSLMENUROLES for the role and stops before spdisverify when the user lacks it.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class DISVerifyUnverifyBLLTests
    {
        /// <summary>
        /// Full packaged name of the read procedure, shared by the two read tests.
        /// </summary>
        private const string Books = "dpcdsl.Pk_executequeryverify.sp_getbodisrecords";

        [Fact]
        public void GetDISVerifyUnverifyGivesTheSlipBooksThenThePowersOfAttorney()
        {
            OracleStandIn.Reset();
            // Book number, start and end cheque numbers are longs; the total and firm number are
            // ints.
            OracleStandIn.Answer(Books,
                Table("CCLIENTBOID,CCLIENTNAME,DISSUEDON,NBOOKNUMBER,CSLIPNO,NSTARTCHEQUENO,NENDCHEQUENO,NTOTALCHEQUES,NFIRMNUMBER,CSTATUS,COPERATOR",
                    Row("1201234500000001", "Asha Rao", new DateTime(2026, 12, 1), 40L, "IN", 1001L, 1020L, 20, 1, "U", "DPUSER")),
                Table("CCLIENTBOID,CMASTERPOAID,CACCOUNTNAME,CPOAID,CHOLDER", Row("1201234500000001", "M7", "Contoso Broking", "P7", "1")));

            // "V" is the option, and the two day/month/year strings are the from and to dates.
            ListContainer vReply = Unpack<ListContainer>(new DISVerifyUnverifyBLL(User()).GetDISVerifyUnverify(1, "V", "01/12/2026", "31/12/2026"));

            DISVerifyUnverifySC vBook = Assert.Single((List<DISVerifyUnverifySC>)vReply[0]);
            // Model names differ from the columns: NBOOKNUMBER fills NBOOKNO, and DISSUEDON fills
            // DISSUEDATE.
            Assert.Equal(40L, vBook.NBOOKNO);
            Assert.Equal(new DateTime(2026, 12, 1), vBook.DISSUEDATE);
            Assert.Equal(20, vBook.NTOTALCHEQUES);
            // The second table gives the power of attorney rows for the same client.
            Assert.Equal("M7", Assert.Single((List<POADetailsSC>)vReply[1]).CMASTERPOAID);
            LoggedCommand vCall = Sent("sp_getbodisrecords");
            // The parameter names follow no single prefix, so each must be matched exactly.
            Assert.Equal("V", vCall["vICOption"]);
            Assert.Equal("01/12/2026", vCall["FromDate"]);
            Assert.Equal("31/12/2026", vCall["ToDate"]);
        }

        // Lists read for verification report an empty read as "No Data Found".
        [Fact]
        public void GetDISVerifyUnverifyWithoutSlipBooksSaysNoDataFound()
        {
            OracleStandIn.Reset();
            // Both tables have only a header column and no rows.
            OracleStandIn.Answer(Books, Table("CCLIENTBOID"), Table("CCLIENTBOID"));

            // An empty read throws CustomException instead of returning empty lists.
            CustomException vError = Assert.Throws<CustomException>(() =>
                new DISVerifyUnverifyBLL(User()).GetDISVerifyUnverify(1, "V", "01/12/2026", "31/12/2026"));

            Assert.Contains("No Data Found", vError.Message);
        }

        // A verification is saved only for a user who holds the verifying role.
        [Fact]
        public void SaveDISVerifyUnverifyRefusesAUserWithoutTheVerifyRole()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                // LackRole makes the role lookup for CDSLVERIFYDISBOOKISSUE come back without that
                // role for this user.
                LackRole("CDSLVERIFYDISBOOKISSUE");

                CustomException vError = Assert.Throws<CustomException>(() =>
                    new DISVerifyUnverifyBLL(vFolder.User).SaveDISVerifyUnverify(1, "1201234500000001,40", "V"));

                Assert.Contains("Permission denied", vError.Message);
                // The role name is quoted inside the query text sent to the menu roles table.
                Assert.Contains("'CDSLVERIFYDISBOOKISSUE'", Sent("from TBLCDSLMENUROLES").CommandText);
                // The refusal happens before the save procedure is ever called.
                Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("spdisverify"));
            }
        }
    }
}
