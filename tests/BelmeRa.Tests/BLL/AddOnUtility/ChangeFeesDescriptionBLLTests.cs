/*
 * Checks that GetChangeFeesDescriptionDetails calls sp_getnewchargedescription with no arguments
 * and maps each row, in order, to a ChangeFeesDescriptionSC in the reply's first list.
 */
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class ChangeFeesDescriptionBLLTests
    {
        [Fact]
        public void GetChangeFeesDescriptionDetailsGivesEachFeeWithItsNewDescriptionAndTaxFlag()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryutils.sp_getnewchargedescription",
                Table("NFEESCODE,CFEESDESCRIPTION,CNEWFEESDESCRIPTION,CAPPLYSERVICETAX", Row(11m, "Debit charges", "Transaction charges", "Y"), Row(12m, "Courier", "Courier charges", "y")));

            ListContainer vReply = Unpack<ListContainer>(new ChangeFeesDescriptionBLL(User()).GetChangeFeesDescriptionDetails());

            List<ChangeFeesDescriptionSC> vFees = (List<ChangeFeesDescriptionSC>)vReply[0];
            // The decimal fee codes 11 and 12 come through as whole numbers.
            Assert.Equal(new[] { 11, 12 }, vFees.Select(f => f.NFEESCODE));
            Assert.Equal("Transaction charges", vFees[0].CNEWFEESDESCRIPTION);
            // CAPPLYSERVICETAX is true only for an exact upper-case "Y": the second row's
            // lower-case "y" gives false.
            Assert.Equal(new[] { true, false }, vFees.Select(f => f.CAPPLYSERVICETAX));
            Sent("sp_getnewchargedescription");
        }
    }
}
