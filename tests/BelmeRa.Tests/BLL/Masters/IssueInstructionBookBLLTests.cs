/*
 * Tests GetNextBookNoDetails. It first counts rows in TBLCDSLCHQBOOKINWARD whose book range holds
 * the requested number. Only when that count is zero does it read the book's slip range from
 * TBLCDSLCHQBOOKINDET. A nonzero count throws CustomException before the second query runs.
 */
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class IssueInstructionBookBLLTests
    {
        [Fact]
        public void GetNextBookNoDetailsGivesTheSlipRangeOfAClientBook()
        {
            OracleStandIn.Reset();
            // A count of 0 means no reservation, so the lookup goes on to the slip range.
            OracleStandIn.Answer("from TBLCDSLCHQBOOKINWARD", Table("N", Row(0)));
            OracleStandIn.Answer("from TBLCDSLCHQBOOKINDET", Table("NSTARTSLIPNO,NENDSLIPNO,CSLIPNO", Row(1021L, 1040L, "IN")));

            var vBook = Unpack<IssueInstructionBookSC>(new IssueInstructionBookBLL(User()).GetNextBookNoDetails(1, 41, 1, "C"));

            Assert.Equal(1021L, vBook.NSTARTSLIPNUMBER);
            Assert.Equal(1040L, vBook.NENDSLIPNUMBER);
            Assert.Equal("IN", vBook.CSLIPNO);
            // Book number 41 is written into the SQL text and tested against nstartbookno and
            // nendbookno.
            Assert.Matches(@"\s41\s+between nstartbookno and nendbookno", Sent("from TBLCDSLCHQBOOKINWARD").CommandText);
            // A user who is not a branch login is offered no book allotted to a branch.
            Assert.Contains("calloted!='B'", Sent("TBLCDSLCHQBOOKINDET").CommandText);
        }

        [Fact]
        public void GetNextBookNoDetailsRefusesABookReservedForAPowerOfAttorney()
        {
            OracleStandIn.Reset();
            // A count of 1 marks the book as reserved.
            OracleStandIn.Answer("from TBLCDSLCHQBOOKINWARD", Table("N", Row(1)));

            CustomException vError = Assert.Throws<CustomException>(() => new IssueInstructionBookBLL(User()).GetNextBookNoDetails(1, 41, 1, "C"));

            Assert.Contains("Book Number is reserved for Poa", vError.Message);
            // The command log shows that the slip-range query was never sent.
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("TBLCDSLCHQBOOKINDET"));
        }
    }
}
