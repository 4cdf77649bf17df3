/*
 * Checks that StopDestroySlipBLL.GetAllInstructions reads the instructions of a slip range through
 * sp_getallinstructions. The book's file type is sent as infiletype and decides which instruction
 * model the rows are read into.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.SlipInformation;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class StopDestroySlipBLLTests
    {
        [Fact]
        public void GetAllInstructionsReadsTheSlipsAsInstructionsOfTheBooksType()
        {
            OracleStandIn.Reset();
            // NSERIALNO arrives as text here, and it fills CSERIALNO.
            OracleStandIn.Answer("sp_getallinstructions", Table(
                "NSERIALNO,DDATEOFISSUE,DEXECUTIONDATE,CISINCODE,CISINSHORTNAME,NQUANTITY,CEXCHCODE,CMARKETTYPEDESC,CSETTLEMENTTYPE,CCOUNTERDPID,CCOUNTERBOID,CSTATUSFLAG,CREVERIFY,CINSTRUCTIONREFERENCENO,CMAKER,CCHECKER,CRECHECKER,NENTRYMETHOD,CCLIENTBOID,CCLIENTNAME",
                Row("1004", new DateTime(2026, 5, 4), new DateTime(2026, 5, 5), "INE000A01011", "FIRST LTD", 100.0, "BSE", "Normal", "T+1", "IN300001", "10000001", "V", "N", "REF-9", "DPUSER", "CHECKER", "", 1, "1201090000000011", "Asha Rao")));
            // An instruction book of file type 4 holds inter-depository slips.
            SlipInfoSC vBook = new SlipInfoSC { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", NFILETYPE = (int)Instructions.Interdepository };

            // The slips to read are 1001 to 1025, and the window type is BookSlipInfo.
            ListContainer vReply = Unpack<ListContainer>(new StopDestroySlipBLL(User()).GetAllInstructions(vBook, 1001, 1025, WindowType.BookSlipInfo));

            // Because the book is inter-depository, the first slot holds InterdepositorySC rows.
            InterdepositorySC vSlip = Assert.Single((List<InterdepositorySC>)vReply[0]);
            Assert.Equal("IN300001", vSlip.CCOUNTERDPID);
            Assert.Equal("1004", vSlip.CSERIALNO);
            Assert.Equal("Asha Rao", vSlip.CCLIENTNAME);
            LoggedCommand vCall = Sent("sp_getallinstructions");
            // The enum value is sent as its number, 4.
            Assert.Equal(4, vCall["infiletype"]);
            Assert.Equal(1001, vCall["infromslipno"]);
            Assert.Equal(1025, vCall["intoslipno"]);
        }
    }
}
