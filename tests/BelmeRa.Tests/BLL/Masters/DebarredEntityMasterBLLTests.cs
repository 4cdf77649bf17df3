/*
 * Checks DebarredEntityMasterBLL.ImportDebarred. The method calls
 * pk_executequerymasters.sp_debarredimport with the firm number and import file name. Its reply is
 * the list of entities the procedure returns, followed by the text of its ocresult output.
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
    public class DebarredEntityMasterBLLTests
    {
        [Fact]
        public void ImportDebarredGivesTheImportedEntitiesThenTheMessage()
        {
            OracleStandIn.Reset();
            // The procedure both returns a table and sets ocresult, and the reply holds them in
            // that order.
            OracleStandIn.Answer("pk_executequerymasters.sp_debarredimport",
                Table("CACCOUNTNAME,CADDRESS1,CADDRESS2,CADDRESS3,CPANNUMBER,CCITY,NPINCODE,CTELEPHONE1,CTELEPHONE2,DSTARTDATE,DENDDATE,NFIRMNUMBER,NDPID",
                    Row("Fabrikam Traders", "12 Dock Road", "", "", "AAAPF1234K", "Mumbai", 400001, "022-5", "", new DateTime(2026, 1, 5), new DateTime(2027, 1, 4), 1, 12345L)))
                .Out("ocresult", "2 records imported");

            ListContainer vReply = Unpack<ListContainer>(new DebarredEntityMasterBLL(User())
                .ImportDebarred(new DebarredEntityMasterSC { NFIRMNUMBER = 1, icimportfilename = "debarred.csv" }));

            DebarredEntityMasterSC vEntity = Assert.Single((List<DebarredEntityMasterSC>)vReply[0]);
            Assert.Equal("AAAPF1234K", vEntity.CPANNUMBER);
            // A numeric pin code column becomes a string on the model: 400001 turns into "400001".
            Assert.Equal("400001", vEntity.CPINCODE);
            Assert.Equal(new DateTime(2027, 1, 4), vEntity.DENDDATE);
            // The second item of the reply is the ocresult text itself.
            Assert.Equal("2 records imported", vReply[1]);
            LoggedCommand vCall = Sent("sp_debarredimport");
            Assert.Equal("debarred.csv", vCall["icimportfile"]);
            // Convert.ToInt32 lets the firm number be sent as any numeric type.
            Assert.Equal(1, Convert.ToInt32(vCall["infirmnumber"]));
        }
    }
}
