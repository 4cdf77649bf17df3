/*
 * Checks that GetAMCDetails turns each row of the AMC list procedure into an AMCDetailsSC and that
 * the procedure is called.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility.AddOnOptions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class AMCDetailsBLLTests
    {
        [Fact]
        public void GetAMCDetailsListsTheAmcFeeCodes()
        {
            OracleStandIn.Reset();
            // A stored procedure matches this key whether the code calls it by its full or its
            // last name.
            OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_getamclist", Table("NAMCCODE,CFEESDESC", Row(3m, "Annual maintenance - individual")));

            ListContainer vReply = Unpack<ListContainer>(new AMCDetailsBLL(User()).GetAMCDetails());

            AMCDetailsSC vAmc = Assert.Single((List<AMCDetailsSC>)vReply[0]);
            Assert.Equal(3, vAmc.NAMCCODE);
            // The column CFEESDESC is expected to fill CFEESDESCRIPTION.
            Assert.Equal("Annual maintenance - individual", vAmc.CFEESDESCRIPTION);
            Sent("sp_getamclist");
        }
    }
}
