/*
 * Checks that the inward/outward register loader turns the day's rows into entries labelled by
 * direction. A canned answer is registered for the register query before the BLL is called for
 * firm 1 on 18 December 2026. The reply's first slot is then read back as a list of register
 * entries, and the SQL that was sent is inspected.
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
    public class InwardOutwardRegisterBLLTests
    {
        [Fact]
        public void GetDataForInwardOutwardListsTheDaysRegisterEntriesByDirection()
        {
            OracleStandIn.Reset();
            // The first row has direction "I" and the second "O". The test expects them in that
            // order, labelled "Inward Register" and "Outward Register".
            OracleStandIn.Answer("From TBLCDSLINWARDINSToutwarddetails",
                Table("Diodate,Cinwardoutward,Cioreceivedfrom,Ciodpid,Ciotradingcode,Cioname,Cioparticulars,Ciodescription,Ciodrfdrnnumber,Nioquantity,Nionoofcertificate,Ciosignature,Cioactiontaken,Cioreasonforpending,Cioremarks,Cioremarks1,Ciodestination,Ciocity,Ciopincode,Ciothrough,Ciowaybillnumber,Diortodate,Ciortoreason,Cioresenddetails,Crowid",
                    Row(new DateTime(2026, 12, 18), "I", "Asha Rao", "12345", "T1", "Asha Rao", "DRF", "Demat request", "DRF-7", 100, 2, "Y", "Sent to RTA", "", "", "", "", "Pune", "411001", "Hand", "", new DateTime(2026, 12, 18), "", "", "AAAX1"),
                    Row(new DateTime(2026, 12, 18), "O", "", "12345", "T1", "Ravi Rao", "Letter", "Welcome kit", "", 0, 0, "N", "", "", "", "", "Mumbai", "Mumbai", "400001", "Courier", "WB9", new DateTime(2026, 12, 18), "", "", "AAAX2")));

            ListContainer vReply = Unpack<ListContainer>(new InwardOutwardRegisterBLL(User()).GetDataForInwardOutward(1, new DateTime(2026, 12, 18)));

            var vEntries = (List<InwardOutwardRegisterSC>)vReply[0];
            Assert.Equal(new[] { "Inward Register", "Outward Register" }, vEntries.ConvertAll(e => e.CINOUTCBO));
            Assert.Equal(100, vEntries[0].NQUANTITY);
            Assert.Equal("AAAX2", vEntries[1].ROWID);
            // The firm number is written into the SQL text itself rather than bound as a
            // parameter, so the check looks for it in CommandText.
            Assert.Contains("Where Nfirmnumber =1", Sent("TBLCDSLINWARDINSToutwarddetails").CommandText);
        }

    }
}
