/*
 * Checks that getChangeExeDate sends the option and execution date to sp_getchgexecdate and maps
 * each returned row to a ChangeExecutionDateSC in the reply's first list.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class ChangeExecutionDateBLLTests
    {
        [Fact]
        public void GetChangeExeDateListsTheInstructionsDueThatDay()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_getchgexecdate",
                Table("NSERIALNO,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,CEXCHANGEID,CMARKETTYPEDESC,CSETTLEMENTTYPE,NQUANTITY",
                    Row("000712", "1201234500000001", "ASHA RAO", "INE002A01018", "RELIANCE", "NSE", "NORMAL", "T+1", 50000m)));

            // The arguments are the firm number 1, the value "N", the option and the date as
            // day/month/year text, which reaches ICEXEDATE unchanged.
            ListContainer vReply = Unpack<ListContainer>(new ChangeExecutionDateBLL(User()).getChangeExeDate(1, "N", "OFFMKT", "30/04/2026"));

            ChangeExecutionDateSC vInstruction = Assert.Single((List<ChangeExecutionDateSC>)vReply[0]);
            Assert.Equal("000712", vInstruction.NSERIALNO);
            // The CEXCHANGEID column lands in the property spelled CEXCHANGED.
            Assert.Equal("NSE", vInstruction.CEXCHANGED);
            // A quantity beyond the 16-bit range comes through whole.
            Assert.Equal(50000, vInstruction.NQUANTITY);
            LoggedCommand vCall = Sent("sp_getchgexecdate");
            Assert.Equal("30/04/2026", vCall["ICEXEDATE"]);
            Assert.Equal("OFFMKT", vCall["ICOPTION"]);
        }
    }
}
