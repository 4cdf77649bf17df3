/*
 * Checks StatusFormBLL.GetDrStatusDetails. It calls sp_getdrstatus with the filter's option and
 * its from and to dates as day/month/year text. The demat requests of that period come back as
 * DematStatusSC items in slot 0 of a ListContainer.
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
    public class StatusFormBLLTests
    {
        [Fact]
        public void GetDrStatusDetailsListsTheDematRequestsOfThePeriod()
        {
            OracleStandIn.Reset();
            // The close date is null in the row and the result has no courier date column at all,
            // and both must come back null.
            OracleStandIn.Answer("sp_getdrstatus",
                Table("DDRNSETUPDATE,CDRFNUMBER,NDEMATREQUESTNUMBER,DCLOSEDATE,NRTAID,CDEMATPENDINGSTATUS,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,NDEMATREQQTY,NDEMATACCEPTEDQTY,NDEMATREJECTEDQTY,NNOOFCERTIFICATES,NREJECTIONCODE,CREJECTIONREASON,CRTAFIRSTNAME,CMAKER,CCHECKER,NTRANSACTION,NSUBTRANSACTION,NQUANTITY,NVALUE,CDRNSTATUS",
                    Row(new DateTime(2026, 3, 2), "DRF01", 501, null, 7, "P", "1201090000000011", "ASHA RAO", "INE001A01036", "ACME LTD", 100.0, 60.0, 40.0, 2, 12, "SIGNATURE MISMATCH", "KARVY", "MAKER", "CHECKER", 9001, 1, 100.0, 2500.0, "CLOSED")));

            StatusFormSC vFilter = new StatusFormSC { NFIRMNUMBER = 1, COPTION = "D", CPRINTTRANNO = "N", DFROMDATE = new DateTime(2026, 3, 1), DTODATE = new DateTime(2026, 3, 31) };
            ListContainer vReply = Unpack<ListContainer>(new StatusFormBLL(User()).GetDrStatusDetails(vFilter));

            DematStatusSC vRequest = Assert.Single((List<DematStatusSC>)vReply[0]);
            Assert.Equal("DRF01", vRequest.CDRFNUMBER);
            // The rejection code is read as the number 12 and returned as the text "12".
            Assert.Equal("12", vRequest.CREJECTIONCODE);
            Assert.Null(vRequest.DCLOSEDATE);
            Assert.Null(vRequest.DCOURIERDATE);
            LoggedCommand vSent = Sent("sp_getdrstatus");
            Assert.Equal("01/03/2026", vSent["idfromdate"]);
            Assert.Equal("31/03/2026", vSent["idtodate"]);
            Assert.Equal("D", vSent["icoption"]);
        }
    }
}
