/*
 * Checks that GetDestat, given a firm and a DRF number, calls the destat details procedure. It
 * splits the three result tables into the request header, the list of securities and the client's
 * holdings. The procedure receives the DRF number in the icclientboid parameter and the financial
 * year from the user passed to the BLL constructor. That user must therefore carry CFINANCIALYEAR
 * before the call.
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
    public class DestatBLLTests
    {
        [Fact]
        public void GetDestatLoadsTheRequestOfTheDrfWithItsSecuritiesAndTheClientsHolding()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequerytransactions.sp_getdestatdetailsdrfwpf",
                Table("cdrfnumber,dentrydate,DDATEOFRECEIPT,CSECURITYTYPE,cclientboid,cclientname,cshfirstname,cshmiddlename,cshlastname,cthfirstname,cthmiddlename,cthlastname,cmaker,nentrymethod,clockinstatus,CLOCKINCODE,clockinremarks,dlockinexpirydate,ddispatchdate,cinternaldocumentid,ccouriercode,ccouriername,dcourierdate,cconsigneenumber,cremarks,cstatusflag,NFIRMNUMBER,CFEESCODE",
                    Row("DST-5", new DateTime(2026, 12, 9), null, "EQ", "1201234500000001", "Asha Rao", "", "", "", "", "", "", "MAKER", 1, "N", "", "", null, null, "DOC-1", "", "", null, "", "", "U", 1, "F1")),
                Table("cisincode,cisinshortname,nisinpaidupval,csecuritytypedescription,nnoofcertificates,cqtymode,nquantity,cfolionumber,ndrnnumber,cdrfnumber,cclientboid,nrtaid,nsubtransaction",
                    Row("INE000A01001", "CONTOSO", 10.0, "Equity", 1, "F", 40.0, "F-1", null, "DST-5", "1201234500000001", 7, 1)),
                Table("cisincode,NHOLDINGQTY", Row("INE000A01001", 40.0)));
            var vUser = User();
            // The financial year is taken from this user, not from a method argument; without it
            // icfinancialyear would not match.
            vUser.CFINANCIALYEAR = "2026-2027";

            ListContainer vReply = Unpack<ListContainer>(new DestatBLL(vUser).GetDestat(1, "DST-5"));

            var vDestat = (DestatSC)vReply[0];
            // The header row has a null DDATEOFRECEIPT, yet the result holds the entry date. A
            // missing receipt date therefore falls back to dentrydate.
            Assert.Equal(new DateTime(2026, 12, 9), vDestat.DDATEOFRECEIPT);
            Assert.Equal("F1", vDestat.CFEESCODE);
            DestatCertificateDetailsSC vSecurity = Assert.Single((List<DestatCertificateDetailsSC>)vReply[1]);
            // NTOTAL is filled from the nquantity column, 40.
            Assert.Equal(40.0, vSecurity.NTOTAL);
            Assert.Equal(7, vSecurity.NRTAID);
            // NHOLDINGQTY from the third table becomes NHOLDING.
            Assert.Equal(40.0, Assert.Single((List<DestatBOHoldingDetailsSC>)vReply[2]).NHOLDING);
            LoggedCommand vQuery = Sent("sp_getdestatdetailsdrfwpf");
            // The DRF number, not a client BO id, is what goes out as icclientboid.
            Assert.Equal("DST-5", vQuery["icclientboid"]);
            Assert.Equal("2026-2027", vQuery["icfinancialyear"]);
        }
    }
}
