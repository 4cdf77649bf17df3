/*
 * Tests the slip revocation BLL. Reading stopped slips runs a SQL query filtered by firm and
 * reshapes the full slip numbers of each row. Saving with a blank slip list returns an empty
 * string and sends no database command.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.SlipInformation;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class RevokeSlipBLLTests
    {
        [Fact]
        public void GetStoppedSlipToRevokeSplitsTheSlipNumbersAndMovesDestroyedOnes()
        {
            OracleStandIn.Reset();
            // The answer is matched on part of the query's FROM clause, not on a procedure name.
            OracleStandIn.Answer("from TBLCDSLCLIENTCHQstop, TBLCDSLCLMAST", Table(
                "CCLIENTBOID,CCLIENTNAME,NCHEQUENO,NSTARTCHEQUENO,NENDCHEQUENO,CREMARKS,COPERATOR,CSLIPDESTRUCTION,DSTOPPEDDATE",
                Row("1201090000000011", "Asha Rao", 0, "AB01000000001001", "AB01000000001010", "Lost", "DPUSER", "N", new DateTime(2026, 5, 2)),
                Row("1201090000000011", "Asha Rao", 0, "AB01000000002001", "AB01000000002001", "Torn", "DPUSER", "Y", new DateTime(2026, 5, 3))));

            ListContainer vReply = Unpack<ListContainer>(new RevokeSlipBLL(User()).GetStoppedSlipToRevoke(1, WindowType.DisBookRevoke));

            var vSlips = (List<ChqStopSC>)vReply[0];
            // The four-character book prefix is kept in the text form, the number without it.
            Assert.Equal(1001L, vSlips[0].NSTARTCHEQUENO);
            // From "AB01000000001001", the first four characters "AB01" are joined to the numeric
            // tail 1001, giving "AB011001".
            Assert.Equal("AB011001", vSlips[0].CSTARTCHEQUENO);
            Assert.Equal("AB011010", vSlips[0].CENDCHEQUENO);
            // A slip that is not destroyed leaves the destroyed-slip fields null.
            Assert.Null(vSlips[0].CSTARTNO);
            // A destroyed slip shows its numbers in the destroyed-slip fields only.
            Assert.Equal("AB012001", vSlips[1].CSTARTNO);
            Assert.Null(vSlips[1].CSTARTCHEQUENO);
            Assert.Equal(new DateTime(2026, 5, 3), vSlips[1].DSTOPPEDDATE);
            // The firm number is written into the query text itself, not bound as a parameter.
            Assert.Contains("TBLCDSLCLIENTCHQstop.nfirmnumber = 1", Sent("from TBLCDSLCLIENTCHQstop, TBLCDSLCLMAST").CommandText);
        }

        [Fact]
        public void SaveClientSlipToRevokeWithoutSlipsSendsNothing()
        {
            OracleStandIn.Reset();

            // A single space as the slip list counts as no slips.
            Assert.Equal(string.Empty, new RevokeSlipBLL(User()).SaveClientSlipToRevoke(1, "R", " ", WindowType.DisBookRevoke));

            Assert.Empty(OracleStandIn.Log);
        }
    }
}
