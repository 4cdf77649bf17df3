/*
 * Tests two calls of the remissier charges BLL. Reading schemes makes one procedure call and
 * returns three container entries: the schemes, their fee rows and the gross/net choices.
 * Exporting throws a CustomException carrying the procedure's message when the returned file is
 * only a blank.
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
    public class RemissierChargesBLLTests
    {
        [Fact]
        public void GetRemissierChargesListsTheSchemesTheirFeesAndTheSharingChoices()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Sp_remissierschemes",
                Table("CREMIFEESCODE,CREMIFEESDESCRIPTION,NSHARINGPERCENT,NSHARINGONNET,CINDIVIDUALBREAKUP,NFIRMNUMBER,NDPID,CRP,CRUPEESPERCENT",
                    Row("RS1", "Standard sharing", 40.0, 0.0, "Y", 1, 12010900L, "P", "P")),
                Table("NFEESCODE,CFEESDESCRIPTION,CDETAILRP,NSHARINGPERCENT,NSHARINGONNET,CRUPEESPERCENT",
                    Row(2, "AMC", "P", 50.0, 0.0, "P"), Row(7, "Transaction", "R", 0.0, 2.5, "R")),
                Table("DESC1,DESC2", Row("Gross", "G"), Row("Net", "N")));

            ListContainer vReply = Unpack<ListContainer>(new RemissierChargesBLL(User()).GetRemissierCharges(1, " "));

            RemissierChargesSC vScheme = Assert.Single((List<RemissierChargesSC>)vReply[0]);
            Assert.Equal("RS1", vScheme.CREMIFEESCODE);
            Assert.Equal(40.0, vScheme.NSHARINGPERCENT);
            var vFees = (List<RemissierChargesDetailSC>)vReply[1];
            Assert.Equal(new[] { 2, 7 }, vFees.ConvertAll(f => f.NFEESCODE));
            // The fee row's CDETAILRP column becomes its CValueMember, "R" for the second fee.
            Assert.Equal("R", vFees[1].CValueMember);
            Assert.Equal(2.5, vFees[1].NSHARINGONNET);
            // Entry 2 is a combo source whose display text comes from DESC1.
            Assert.Equal(new[] { "Gross", "Net" }, ((ComboBoxSource)vReply[2]).ConvertAll(c => c.DisplayMember));
            // The single space passed as the scheme code is sent unchanged.
            Assert.Equal(" ", Sent("Sp_remissierschemes")["Icremifeescode"]);
        }

        [Fact]
        public void ExportToExcelForRemissierChgSetupReportsTheAnswerWhenNoFileIsMade()
        {
            OracleStandIn.Reset();
            // When oexcelfile is a single space, the ocresult text is thrown as the error header
            // rather than returned.
            OracleStandIn.Answer("dpcdsl.pk_excel.sp_remischeme").Out("ocresult", "No schemes to export").Out("oexcelfile", " ");

            CustomException vError = Assert.Throws<CustomException>(() =>
                new RemissierChargesBLL(User()).ExportToExcelForRemissierChgSetup("ALL", "schemes.xls", 1));

            Assert.Equal("No schemes to export", vError.FaultDetail.Header);
            // The lookup uses the name without its schema prefix and still finds the call.
            Assert.Equal("ALL", Sent("pk_excel.sp_remischeme")["icoption"]);
        }
    }
}
