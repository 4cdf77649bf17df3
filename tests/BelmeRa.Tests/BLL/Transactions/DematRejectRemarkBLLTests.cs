/*
 * Checks that GetDematRejectRemarkDetails lists the rejected demats of a date range, builds a
 * heading for each row from several columns, and sends the range and option to the procedure as
 * text.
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
    public class DematRejectRemarkBLLTests
    {
        [Fact]
        public void GetDematRejectRemarkDetailsListsTheRejectedDematsOfThePeriodWithTheirHeading()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequerytransactions.sp_getdematreject",
                Table("cdrfnumber,ndematrequestnumber,ddrnsetupdate,cclientboid,cclientname,cisincode,cisinshortname,nnoofcertificates,ndematreqqty,ndematrejectedqty,crejectioncode,crejectionreason,cremarks,drejremarkdate,CMODE,CREMARKSII,DRECEIPTDATE,DDISPATCHDATE,NRECDQTY,NTOTALRECDQTY,CSHNAME,CTHNAME",
                    Row("DRF-7", 4401, new DateTime(2026, 11, 20), "1201234500000001", "Asha Rao ", "INE000A01001", "CONTOSO ", 2, 100.0, 100.0, "R12", "Signature differs", "", null, "P", "", null, null, 3, null, "Ravi Rao", "")));
            var vPeriod = new DematRejectRemarkSC { DFROMDATE = new DateTime(2026, 11, 1), DTODATE = new DateTime(2026, 11, 30) };

            ListContainer vReply = Unpack<ListContainer>(new DematRejectRemarkBLL(User()).GetDematRejectRemarkDetails(1, vPeriod, "P"));

            DematRejectRemarkSC vReject = Assert.Single((List<DematRejectRemarkSC>)vReply[0]);
            // HEADCAPTION joins the client name, the ISIN short name and the second and third
            // holder names, each after its label. The expected text has single spaces even though
            // the name and short-name cells end in a space. An empty third holder still leaves its
            // label.
            Assert.Equal("Client : Asha Rao Isin : CONTOSO Second Holder : Ravi Rao Third Holder : ", vReject.HEADCAPTION);
            // NRECDQTY arrives as the integer 3 and must read 3.0, while a null NTOTALRECDQTY
            // stays null rather than becoming 0.
            Assert.Equal(3.0, vReject.NRECDQTY);
            Assert.Null(vReject.NTOTALRECDQTY);
            // CCOURIERREFNO is not among the returned columns, so it is expected to stay null.
            Assert.Null(vReject.CCOURIERREFNO);
            LoggedCommand vQuery = Sent("sp_getdematreject");
            // The from and to dates go out as dd/MM/yyyy strings.
            Assert.Equal("01/11/2026", vQuery["icfromdate"]);
            Assert.Equal("30/11/2026", vQuery["ictodate"]);
            Assert.Equal("P", vQuery["icoption"]);
        }
    }
}
