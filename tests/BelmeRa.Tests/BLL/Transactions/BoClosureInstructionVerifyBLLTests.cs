/*
 * Tests that the BO closure instruction verify load sends the main option and the issue date, and
 * maps the closure row returned by the procedure.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class BoClosureInstructionVerifyBLLTests
    {
        [Fact]
        public void GetBoClosureInstVerifyReVerifyDataListsTheClosureInstructionsOfTheIssueDate()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryverify.sp_getinstboclosurerecords",
                Table("NSERIALNO,DEXECUTIONDATE,CCLIENTBOID,CISINCODE,CISINSHORTNAME,NQUANTITY,CEXCHANGEID,CMARKETTYPEDESC,CSETTLEMENTTYPE,NCLOSINGRATE,NVALUE,CSTATUSFLAG,CREVERIFY,CCLIENTNAME,NTRANSACTION,NSUBTRANSACTION,CMAKER,CCHECKER,NENTRYMETHOD,NFIRMNUMBER,NIMPBATCHNO",
                    Row("CLOS00000042", new DateTime(2026, 12, 18), "1201234500000001", "INE000A01001", "CONTOSO", 10.0, "", "", "", 25.5, 255.0, "U", "N", "Asha Rao", 42, 1, "MAKER", "", 1, 1, 0)));
            // Main option "V" with option "U" for one date of issue.
            var vRequest = new BoClosureInstructionVerifySC { NFIRMNUMBER = 1, CMAINOPTION = "V", COPTION = "U", DDATEOFISSUE = new DateTime(2026, 12, 18) };

            ListContainer vReply = Unpack<ListContainer>(new BoClosureInstructionVerifyBLL(User()).GetBoClosureInstVerifyReVerifyData(vRequest));

            BoClosureInstructionVerifySC vInstruction = Assert.Single((List<BoClosureInstructionVerifySC>)vReply[0]);
            // The NSERIALNO column carries a text serial, and it is mapped to CSERIALNO.
            Assert.Equal("CLOS00000042", vInstruction.CSERIALNO);
            // No column supplies a counter BO id, so that field stays null.
            Assert.Null(vInstruction.CCOUNTERBOID);
            Assert.Equal(255.0, vInstruction.NVALUE);
            LoggedCommand vQuery = Sent("sp_getinstboclosurerecords");
            // The date of issue is sent as dd/mm/yyyy text.
            Assert.Equal("18/12/2026", vQuery["icdateofissue"]);
            Assert.Equal("V", vQuery["icmainoption"]);
        }
    }
}
