/*
 * Checks two paths of InstructionsBLL. For a new slip, GetInstructionDetails reads six lookup
 * tables from one procedure, the holdings and client from a second and the inward entry counts
 * from a third, returning them in one ListContainer. A dormant-account result text must set the
 * dormant flag. CheckInstructionEntryDate uses the database clock and the holiday table to move an
 * entry made after the cut-off to a later working day.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class InstructionsBLLTests
    {
        [Fact]
        public void GetInstructionDetailsForANewSlipGivesTheListsTheHoldingsAndFlagsADormantAccount()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.Pk_executequerytransactions.sp_getinstructiondetails",
                Table("CINSTMODEDESC,NINSTMODE", Row("Normal", "1")),
                Table("CEXCHSHORTCODE,CEXCHANGEID", Row("NSE", "1")),
                Table("NFILETYPE,CEXCHANGECODE,CMARKETTYPEDESC,CMARKETCODE", Row(3, "NSE", "Rolling", "N")),
                Table("CTRANSFERCODE,CDESCRIPTION", Row("1", "Gift")),
                Table("CINSTPAYMENTMODE,CINSTPAYMENTDESC", Row("C", "Cheque")),
                Table("CRELATIONSHIPDESC,CRELATIONSHIPCODE", Row("Spouse", "S")));
            OracleStandIn.Answer("dpcdsl.pk_bodetails.sp_getrecs",
                    Table("CISINCODE,CISINSHORTNAME,NHOLDINGQTY,NCLOSINGRATE,NVALUE,CISINSTATUSDESC,CISINSUSPENSIONDESCRIPTION,CISINSTATUS,CISINSUSPENSIONFLAG",
                        Row("INE000A01001", "CONTOSO", 80.0, 12.5, 1000.0, "Active", "", "A", "N")))
                .Out("ocresult", "Account is Dormant").Out("occlientboid", "1201234500000001");
            // The inward entry check answers only through its outputs: three slips and 250 shares.
            OracleStandIn.Answer("dpcdsl.sp_checkinwardentry").Out("onoofslipes", 3).Out("oquantity", 250.0);
            var vSlip = new InstructionsSC { NFIRMNUMBER = 1, NSLIPNO = 1234, CSLIPNO = "AB", NFILETYPE = 5, DHOLDINGDATE = new DateTime(2026, 12, 18), CSHOWLDLEGERBALANCE = "N" };

            ListContainer vReply = Unpack<ListContainer>(new InstructionsBLL(User()).GetInstructionDetails(vSlip, "I"));

            // Slot 0 is expected to show "Manual" even though the first table's row reads
            // "Normal".
            Assert.Equal("Manual", Assert.Single((ComboBoxSource)vReply[0]).DisplayMember);
            Assert.Equal("Rolling", Assert.Single((List<InstructionMarketTypeSC>)vReply[2]).CMARKETTYPEDESC);
            var vInstruction = (InstructionsSC)vReply[6];
            // The ocresult text "Account is Dormant" must set CDORMANTVERIFY to "Y".
            Assert.Equal("Y", vInstruction.CDORMANTVERIFY);
            Assert.Equal("1201234500000001", vInstruction.CCLIENTBOID);
            // onoofslipes and oquantity fill NNOOFINSTRUCTION and NNOOFSHARES.
            Assert.Equal(3, vInstruction.NNOOFINSTRUCTION);
            Assert.Equal(250.0, vInstruction.NNOOFSHARES);
            InstructionBOHoldingSC vHolding = Assert.Single((List<InstructionBOHoldingSC>)vReply[7]);
            // CISINSTATUS "A" becomes CISINFLAG.
            Assert.Equal("A", vHolding.CISINFLAG);
            Assert.Equal("Cheque", Assert.Single((List<InstructionPaymentModeSC>)vReply[9]).CINSTPAYMENTDESC);
            // The slip prefix "AB" is sent padded with spaces to four characters, and NSLIPNO 1234
            // reaches the inward check as the long inserialno.
            Assert.Equal("AB  ", Sent("sp_getrecs")["icslipno"]);
            Assert.Equal(1234L, Sent("sp_checkinwardentry")["inserialno"]);
        }

        // An instruction entered after the inter-depository cut-off runs on the next working day,
        // past the holiday that follows.
        [Fact]
        public void CheckInstructionEntryDateAfterTheCutOffMovesPastTheHoliday()
        {
            OracleStandIn.Reset();
            // The database clock reads 16:00 on the entry day, which is after the 15:30 cut-off
            // passed in.
            OracleStandIn.Answer("select sysdate", Table("DATE", Row(new System.DateTime(2026, 5, 4, 16, 0, 0))));
            // The day after the entry day is a holiday.
            OracleStandIn.Answer("from TBLCDSLHOLIDAY", Table("DHOLIDAYDATE", Row(new System.DateTime(2026, 5, 5))));

            var vEntry = new InstructionsBLL(User()).CheckInstructionEntryDate(User(), 1, new System.DateTime(2026, 5, 4), "15:30", 4);

            // Past the cut-off, the next day is tried first, but it is the holiday, so execution
            // moves to two days after entry. The message ends with that date in dd-MMM-yyyy form.
            Assert.Equal(new System.DateTime(2026, 5, 6), vEntry.Item2.Date);
            Assert.EndsWith("executed on 06-May-2026", vEntry.Item1);
        }
    }
}
