/*
 * Checks both directions of SpecificFeesBLL. The save test has the BLL write the charges text to
 * an import file and pass that file's name to sp_clspecificfees, which returns its message in
 * ocresult. The read test has the EXCH option read TBLCDSLSPACFEESexch into SpecificCMChargesSC.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model.Masters;
using BelmeRa.Tests.BLL.Transactions;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class SpecificFeesBLLTests
    {
        [Fact]
        public void SaveSpecificFeeCMChargeDetailsWritesTheChargesAndSendsTheirFile()
        {
            // UploadFolder, from the transactions tests, gives a folder the test can read back
            // from, and it is disposed when the test ends.
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                // ocresult comes back as "OK Specific fees saved", and the method returns it with
                // the leading "OK " removed.
                OracleStandIn.Answer("sp_clspecificfees").Out("ocresult", "OK Specific fees saved");
                // One CSV line: type, id, fee code, fixed amount, three empty fields, then from
                // and to dates as dd/mm/yyyy.
                string vCharges = "CM,CM000123,7,10.00,,,,01/04/2026,31/03/2027";

                string vResult = new SpecificFeesBLL(User()).SaveSpecificFeeCMChargeDetails(new SpecificCMChargesSC(), vCharges, "I", 1);

                Assert.Equal("Specific fees saved", vResult);
                LoggedCommand vCall = Sent("sp_clspecificfees");
                // The file holds the charges text unchanged, followed by exactly one newline.
                Assert.Equal(vCharges + Environment.NewLine, vFolder.Read((string)vCall["icimportfilename"]));
                Assert.Equal("I", vCall["iuact"]);
                Assert.Equal(1, vCall["infirmnumber"]);
            }
        }

        [Fact]
        public void GetSpecificFeesDetailsMapsTheExchangeCharges()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLSPACFEESexch", Table("COPTION,CEXCHID,CBONAME,NFIXED,NMINIMUM,NMAXIMUM,NPERCENT,DFROMDATE,DTODATE",
                Row(" ", "BSE", "11", 5.0, null, null, null, new DateTime(2026, 4, 1), new DateTime(2027, 3, 31))));

            var vCharges = Unpack<List<SpecificCMChargesSC>>(new SpecificFeesBLL(User()).GetSpecificFeesDetails(1, "F1", "EXCH", 7));

            SpecificCMChargesSC vCharge = Assert.Single(vCharges);
            Assert.Equal("BSE", vCharge.CID);
            Assert.Equal(5.0, vCharge.nFixed);
        }
    }
}
