/*
 * Tests two ways FeeChargesBLL reads a fee schedule. GetClientFeeDetails calls one procedure that
 * returns three cursors: the schedule header, its charges and the categories. It packs them into a
 * ListContainer in that order. GetFilteredClientFeeDetails instead sends a where-clause fragment
 * to a bill-query procedure and maps only charge rows. Both tests pin down how numeric, null and
 * date columns become model values.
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
    public class FeeChargesBLLTests
    {
        [Fact]
        public void GetClientFeeDetailsGivesTheScheduleItsChargesAndTheCategories()
        {
            OracleStandIn.Reset();
            // The BLL maps the first cursor to FeeChargesMstSC, the second to FeeChargesDetSC and
            // the third to GeneralCategorySC. Changing the order of the answer tables makes the
            // casts below fail.
            OracleStandIn.Answer("dpcdsl.pk_executequerymasters.sp_getclientfeedetails",
                Table("NFIRMNUMBER,CFEESMAINCODE,CFEESDESCRIPTION,CHOLDINGCHECK,COPERATOR,CSETASDEFAULT,CCATCODE,NAMCCODE,NDPID,NHOLDINGVALUE,CDORMENTACC",
                    Row(1, "STD", "Standard", "N", "DPUSER", "Y", "3", 3, 12345L, 0.0, "N")),
                Table("NFEESCODE,NFIXEDAMOUNT,NMINIMUM,NMAXIMUM,NPERCENTAGE,NPERCERTIFICATE,DLASTMODIFIEDDATE,DFROMDATE,DTODATE,NFREEINSTRUCTIONS,CINCLUDECDSLCHGSINRATE,DPFEES",
                    Row(5, 25.5, null, null, null, null, "01/04/2026", new DateTime(2026, 4, 1), new DateTime(2027, 3, 31), 2.0, "N", "Debit instruction")),
                Table("NCATCD,CCATCODE,CCATDESC", Row(7, 3, "Annual")))
                .Out("ocresult", "OK");

            ListContainer vReply = Unpack<ListContainer>(new FeeChargesBLL(User()).GetClientFeeDetails(1, "STD"));

            FeeChargesMstSC vSchedule = Assert.Single((List<FeeChargesMstSC>)vReply[0]);
            Assert.Equal("Standard", vSchedule.CFEESDESCRIPTION);
            // NAMCCODE 3 in the schedule row comes out as the text "3" in CAMCVALUE.
            Assert.Equal("3", vSchedule.CAMCVALUE);
            FeeChargesDetSC vCharge = Assert.Single((List<FeeChargesDetSC>)vReply[1]);
            Assert.Equal(25.5, vCharge.NFIXEDAMOUNT);
            // A null NMINIMUM stays null and is not turned into zero.
            Assert.Null(vCharge.NMINIMUM);
            // The period goes out as text.
            Assert.Equal("31/03/2027", vCharge.DTODATE);
            // The DPFEES column supplies CDPFEESDESCRIPTION.
            Assert.Equal("Debit instruction", vCharge.CDPFEESDESCRIPTION);
            GeneralCategorySC vCategory = Assert.Single((List<GeneralCategorySC>)vReply[2]);
            // In the category cursor, CCATCODE 3 feeds NCATCODE and NCATCD 7 feeds NCATCD.
            Assert.Equal(3, vCategory.NCATCODE);
            Assert.Equal(7, vCategory.NCATCD);
            Assert.Equal("STD", Sent("sp_getclientfeedetails")["icfeesmaincode"]);
        }

        [Fact]
        public void GetFilteredClientFeeDetailsGivesTheChargesOfTheSchedule()
        {
            OracleStandIn.Reset();
            // This answer is matched on the procedure name alone. Only the properties given in the
            // anonymous object carry values; the header still lists every column the BLL reads.
            OracleStandIn.Answer("sp_getclientbillquery",
                Rows("NFEESCODE,DPFEES,NFIXEDAMOUNT,NMINIMUM,NMAXIMUM,NPERCENTAGE,NPERCERTIFICATE,COPERATOR,DLASTMODIFIEDDATE,DFROMDATE,DTODATE,"
                    + "CSETASDEFAULT,NFREEINSTRUCTIONS,CHOLDINGCHECK,CINCLUDECDSLCHGSINRATE,CFEESMAINCODE,NFIRMNUMBER,NHOLDINGVALUE,NAMCCODE",
                    new { NFEESCODE = 5, NFIXEDAMOUNT = 25.5, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2027, 3, 31), CFEESMAINCODE = "STD", NFIRMNUMBER = 1, NHOLDINGVALUE = 0.0, NAMCCODE = 3 }));

            ListContainer vReply = Unpack<ListContainer>(new FeeChargesBLL(User()).GetFilteredClientFeeDetails(1, "STD"));

            FeeChargesDetSC vCharge = Assert.Single((List<FeeChargesDetSC>)vReply[0]);
            Assert.Equal(25.5, vCharge.NFIXEDAMOUNT);
            Assert.Equal("31/03/2027", vCharge.DTODATE);
            // Here NAMCCODE 3 stays a number, unlike the schedule read above, where the same code
            // becomes text.
            Assert.Equal(3, vCharge.NAMCCODE);
            // The schedule is chosen by a where-clause fragment with the code quoted inline, and
            // that fragment goes out through the parameter named icclientaddr.
            Assert.Contains("cfeesmaincode = 'STD'", Convert.ToString(Sent("sp_getclientbillquery")["icclientaddr"]));
        }
    }
}
