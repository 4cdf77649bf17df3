/*
 * Checks how SpecificDiscountChargesBLL.GetSpecificDiscountDetails picks its query from the option
 * text. Any option other than EXCH reads the four-part query over TBLCDSLSPACFEES, which binds the
 * main code four times and writes the fee code into the text. EXCH reads TBLCDSLSPACFEESexch
 * instead. Both tests expect the results as a list of SpecificCMChargesSC.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class SpecificDiscountChargesBLLTests
    {
        [Fact]
        public void GetSpecificDiscountDetailsNamesEachAccountsKind()
        {
            OracleStandIn.Reset();
            // The rows cover the two account kinds. The CMID row has null minimum, maximum and
            // percent, and the BOID row has all three filled.
            OracleStandIn.Answer("from TBLCDSLSPACFEES, TBLCDSLCOMPANY,tblcmname", Table(
                "COPTION,CBOID,CBONAME,NFIXED,NMINIMUM,NMAXIMUM,NPERCENT,DFROMDATE,DTODATE,NFIRMNUMBER,NFEESCODE,CFEESMAINCODE",
                Row("CMID", "CM000123", "Contoso Broking", 10.0, null, null, null, new DateTime(2026, 4, 1), new DateTime(2027, 3, 31), 1, 7, "SCH1"),
                Row("BOID", "1201090000000011", "Asha Rao", 0.0, 5.0, 50.0, 0.02, new DateTime(2026, 4, 1), new DateTime(2027, 3, 31), 1, 7, "SCH1")));

            List<SpecificCMChargesSC> vCharges = Unpack<List<SpecificCMChargesSC>>(
                new SpecificDiscountChargesBLL(User()).GetSpecificDiscountDetails(1, "SCH1", "Client Spec Charges", 7));

            // CTYPE drops the ID suffix of COPTION: CMID becomes CM and BOID becomes BO.
            Assert.Equal(new[] { "CM", "BO" }, vCharges.ConvertAll(c => c.CTYPE));
            Assert.Equal("Contoso Broking", vCharges[0].CNAME);
            // A null NMINIMUM stays null on the model instead of turning into zero.
            Assert.Null(vCharges[0].nMinimum);
            Assert.Equal(0.02, vCharges[1].nPercent);
            // The main code is bound once for each of the query's four parts; the fee code is in the text.
            LoggedCommand vCall = Sent("from TBLCDSLSPACFEES, TBLCDSLCOMPANY,tblcmname");
            Assert.Equal(new object[] { "SCH1", "SCH1", "SCH1", "SCH1" },
                new[] { vCall["cfeesmaincode1"], vCall["cfeesmaincode2"], vCall["cfeesmaincode3"], vCall["cfeesmaincode4"] });
            Assert.Contains("TBLCDSLSPACFEES.nfeescode = 7", vCall.CommandText);
        }

        [Fact]
        public void GetSpecificDiscountDetailsMapsTheExchangeCharges()
        {
            OracleStandIn.Reset();
            // The exchange table holds the exchange id in CEXCHID, and it fills CID on the model.
            OracleStandIn.Answer("from TBLCDSLSPACFEESexch", Table("COPTION,CEXCHID,CBONAME,NFIXED,NMINIMUM,NMAXIMUM,NPERCENT,DFROMDATE,DTODATE",
                Row(" ", "NSE", "12", 7.5, null, null, null, new DateTime(2026, 4, 1), new DateTime(2027, 3, 31))));

            var vCharges = Unpack<List<SpecificCMChargesSC>>(new SpecificDiscountChargesBLL(User()).GetSpecificDiscountDetails(1, "SCH1", "EXCH", 7));

            SpecificCMChargesSC vCharge = Assert.Single(vCharges);
            Assert.Equal("NSE", vCharge.CID);
            Assert.Equal(7.5, vCharge.nFixed);
        }
    }
}
