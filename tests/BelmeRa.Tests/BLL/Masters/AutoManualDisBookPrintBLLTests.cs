/*
 * Tests the automatic/manual DIS book print business layer against OracleStandIn. The first test
 * primes one issued book and checks that the reply carries its slip range, its slip prefix and its
 * e-mail. It also checks the firm and date filters in the SQL that was sent. The second test
 * primes nothing and expects a "No Data Found" error.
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
    public class AutoManualDisBookPrintBLLTests
    {
        /// <summary>
        /// Text fragment that picks out the issued-book query, so OracleStandIn.Answer and Sent
        /// both key on the status filter rather than on a procedure name.
        /// </summary>
        private const string IssuedBooks = "TBLCDSLCLIENTCHQ.cstatusflag in ('T')";

        /// <summary>
        /// Firm 1 for April 2026 under the AutoManualDisBookPrint option; the from date reaches the
        /// SQL as '01/04/2026' in dd/MM/yyyy form.
        /// </summary>
        private static PrintAutoDISClientParamSC April()
        {
            return new PrintAutoDISClientParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), coption = "AutoManualDisBookPrint" };
        }

        [Fact]
        public void PrintAutoDISClientDetailsGivesEachBookWithItsSlipRange()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer(IssuedBooks,
                Table("NFIRMNUMBER,DISSUEDON,CCLIENTBOID,CCLIENTNAME,cclientaddress1,cclientaddress2,cclientaddress3,cclientcity,cclientpincode,cclientstate,cclientcountry,CCLIENTTELEPHONENO,cldclientcode,cfeesmaincode,NBOOKNUMBER,NTOTALCHEQUES,nstartchequeno,cClientThName,cClientShName,CSLIPNO,Cemailaddress",
                    Row(1, new DateTime(2026, 4, 10), "1201090000000011", "Asha Rao", "1 Main Road", "", "", "Pune", "411001", "Maharashtra", "India", "020-1", "AR01", "STD", 7.0, 20.0, 121.0, "", "", null, "asha@contoso.example")));

            ListContainer vReply = Unpack<ListContainer>(new AutoManualDisBookPrintBLL(User()).PrintAutoDISClientDetails(April()));

            PrintAutoDISClientDetailsSC vBook = Assert.Single((List<PrintAutoDISClientDetailsSC>)vReply[0]);
            // The end slip is derived from the start slip and the cheque count: 121 + 20 - 1 =
            // 140.
            Assert.Equal(121.0, vBook.NSTARTSLIPNO);
            Assert.Equal(140.0, vBook.NENDSLIPNO);
            // A book without a slip prefix is printed with "0000".
            Assert.Equal("0000", vBook.CSLIPNO);
            Assert.Equal("asha@contoso.example", vBook.CEMAIL);
            string vSql = Sent(IssuedBooks).CommandText;
            Assert.Contains("TBLCDSLCLIENTCHQ.nfirmnumber=1", vSql);
            // The to date is not asserted; only the lower bound and the firm filter are pinned.
            Assert.Contains("dissuedon>= to_date('01/04/2026','dd/MM/yyyy')", vSql);
        }

        [Fact]
        public void PrintAutoDISClientDetailsWithoutBooksSaysNoDataFound()
        {
            OracleStandIn.Reset();

            // Reset leaves the issued-book query unprimed, and the empty result comes back as a
            // CustomException rather than an empty list.
            CustomException vError = Assert.Throws<CustomException>(() => new AutoManualDisBookPrintBLL(User()).PrintAutoDISClientDetails(April()));

            Assert.Contains("No Data Found", vError.Message);
        }
    }
}
