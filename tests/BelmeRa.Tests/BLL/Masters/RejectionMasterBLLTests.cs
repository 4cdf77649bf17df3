/*
 * Checks that rejection reasons keep their row order, and that the numeric NREJECTIONCODE column
 * arrives as text in CREJECTIONCODE, so 12 becomes "12".
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class RejectionMasterBLLTests
    {
        [Fact]
        public void GetRejectionMasterGivesTheNumericCodesAsText()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Sp_getrejectiondetails", Table("NREJECTIONCODE,CREJECTIONDESC",
                Row(12, "Signature mismatch"), Row(31, "Certificate defaced")));

            ListContainer vReply = Unpack<ListContainer>(new RejectionMasterBLL(User()).GetRejectionMaster());

            var vReasons = (List<RejectionMasterSC>)vReply[0];
            Assert.Equal(new[] { "12", "31" }, vReasons.ConvertAll(r => r.CREJECTIONCODE));
            Assert.Equal("Certificate defaced", vReasons[1].CREJECTIONDESC);
            // The test only checks that the procedure was issued; it inspects none of its
            // parameters.
            Sent("Sp_getrejectiondetails");
        }
    }
}
