/*
 * Checks that loading bulk fee code modification data runs two inline queries. One lists the fee
 * codes; the other lists the firm's own DP fee schemes. The option name decides which schemes are
 * read, and the firm number is built into the scheme SQL.
 */
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class BulkModFeesCodeBLLTests
    {
        [Fact]
        public void GetBulkFeesCodeDataGivesTheFeeCodesAndTheFirmsDPFeeSchemes()
        {
            OracleStandIn.Reset();
            // Each query is keyed on its own FROM clause, so both can be primed side by side.
            OracleStandIn.Answer("from tblcdsldpclfees g", Table("NFEESCODE,CNEWFEESDESCRIPTION", Row(2.0, "Transaction charge"), Row(5.0, "AMC")));
            OracleStandIn.Answer("from tblcdslclfees where", Table("CFEESMAINCODE,CFEESDESCRIPTION", Row("STD", "Standard")));

            ListContainer vReply = Unpack<ListContainer>(new BulkModFeesCodeBLL(User()).GetBulkFeesCodeData(3, "BulkModFeesCode"));

            // Fee codes keep the row order, 2 then 5.
            Assert.Equal(new[] { 2.0, 5.0 }, ((List<FeesCodeMastSC>)vReply[0]).ConvertAll(f => f.NFEESCODE));
            Assert.Equal("Standard", Assert.Single((List<FeesCodeDetailsSC>)vReply[1]).CFEESDESCRIPTION);
            // Outside the CDSL charges option the firm's own schemes are read, not the *CDSL ones.
            string vSchemes = Sent("from tblcdslclfees where").CommandText;
            // The filter compares the first five characters of the main code, so any code starting
            // with '*CDSL' is left out.
            Assert.Contains("substr(cfeesmaincode,1,5) != '*CDSL'", vSchemes);
            // The firm number goes into the SQL unquoted, after two spaces.
            Assert.Contains("tblcdslclfees.nfirmnumber =  3", vSchemes);
        }
    }
}
