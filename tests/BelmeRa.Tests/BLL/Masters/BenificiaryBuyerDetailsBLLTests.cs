/*
 * Checks that saving beneficiary buyers writes the buyer text to an upload file. The file's name
 * is handed to sp_insertbuyersdetails, and the procedure's ocresult is returned to the caller.
 */
using BelmeRa.Model;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class BenificiaryBuyerDetailsBLLTests
    {
        [Fact]
        public void SaveBeneficiaryBuyersDtlsWritesTheBuyersFileAndHandsItsNameOn()
        {
            // UploadFolder is disposed at the end, so the written file does not outlast the test.
            using (UploadFolder vUpload = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("sp_insertbuyersdetails").Out("ocresult", "2 buyers imported");
                const string Buyers = "1201090000000011,1201090000000099,I,N,ABCDE1234F";

                Assert.Equal("2 buyers imported", new BenificiaryBuyerDetailsBLL(User()).SaveBeneficiaryBuyersDtls(1, Buyers));

                LoggedCommand vCall = Sent("sp_insertbuyersdetails");
                // The file name is read back from the call's icfilename parameter instead of being
                // fixed in the test.
                string vFileName = (string)vCall["icfilename"];
                // TrimEnd lets a trailing line break after the written text pass the comparison.
                Assert.Equal(Buyers, vUpload.Read(vFileName).TrimEnd());
                Assert.Equal(1, vCall["infirmnumber"]);
            }
        }
    }
}
