/*
 * Checks that GridControlLayoutBLL.GetUserAllLayoutConfig lists a user's layouts for a grid key
 * with one query. A second query then loads stored bytes only for the layout flagged as default.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BLL;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL
{
    public class GridControlLayoutBLLTests
    {
        [Fact]
        public void GetUserAllLayoutConfigListsTheLayoutsWithTheDefaultOnesStream()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from TBLCDSLUSERLAYOUT t where t.CKEY",
                Table("CLAYOUTDESCRIPTION,CLAYOUTNAME,NLAYOUTID,CDEFAULT", Row("Wide", "Layout A", 4, "N"), Row("Narrow", "Layout B", 9, "Y")));
            OracleStandIn.Answer("from TBLCDSLUSERLAYOUT t where t.CUSER = :1 and t.NLAYOUTID", Table("CVALUE", Row(new byte[] { 1, 2, 3 })));

            var vLayouts = Unpack<List<GridControlLayoutSC>>(new GridControlLayoutBLL(User()).GetUserAllLayoutConfig("ClientGrid"));

            Assert.Equal(2, vLayouts.Count);
            // Layout 4 is not the default, so no bytes are read for it and its BVALUE stays null.
            Assert.Null(vLayouts[0].BVALUE);
            Assert.True(vLayouts[1].ISDEFAULT);
            Assert.Equal(new byte[] { 1, 2, 3 }, vLayouts[1].BVALUE);
            LoggedCommand vList = Sent("where t.CKEY = :1 and t.CUSER");
            Assert.Equal("ClientGrid", vList[":1"]);
            // The key is bound as :1 and the logged-in user as :2.
            Assert.Equal(Login, vList[":2"]);
            // The byte query is bound to id 9, the layout whose CDEFAULT is "Y".
            Assert.Equal(9, System.Convert.ToInt32(Sent("t.NLAYOUTID = :2")[":2"]));
        }
    }
}
