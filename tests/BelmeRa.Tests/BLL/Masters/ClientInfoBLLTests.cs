/*
 * Exercises two branches of ClientInfoBLL.GetClientInfoType, chosen by the ClientInfoType value.
 * The demat branch calls sp_getclientbillquery and splits its three tables into request,
 * certificate and rejection lists. The fees branch runs a text query against vwcldpfees and
 * formats its dates as text. Both checks inspect the SQL the BLL builds, where the client BO ID is
 * inlined as a quoted literal.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ClientInfoBLLTests
    {
        [Fact]
        public void GetClientInfoTypeForDematGivesTheRequestsCertificatesAndRejections()
        {
            OracleStandIn.Reset();
            // The three tables come in the order requests, certificate details, rejections. The
            // rejection row has a different request number than the first table, and it is still
            // returned.
            OracleStandIn.Answer("sp_getclientbillquery",
                Table("DENTRYDATE,CDRFNUMBER,NDRNNUMBER,CISINCODE,CISINSHORTNAME,NQUANTITY,NISINPAIDUPVAL,CSECURITYTYPEDESCRIPTION,DDISPATCHDATE,CSOURCE",
                    Row(new DateTime(2026, 5, 4), "DRF1", 9001, "INE000A01011", "CONTOSO LTD", 100.0, 10.0, "Equity", new DateTime(2026, 5, 6), "BackOff")),
                Table("CDRFNUMBER,NQUANTITY,NDEMATACCEPTEDQTY,CFOLIONUMBER,CCERTIFICATENUMBER,CSTARTDISTINCTIVENO,CENDDISTINCTIVENO",
                    Row("DRF1", 100.0, 0.0, "F-77", "C-5", 1001, 1100)),
                Table("CDRFNUMBER,NRTAID,NDEMATREQQTY,NDEMATACCEPTEDQTY,NDEMATREJECTEDQTY,CDEMATPENDINGSTATUS,DCLOSEDATE,CREJECTIONREASON,CCLIENTBOID,CREJECTIONCODE",
                    Row("DRF0", 41, 50, 0.0, 50.0, "C", new DateTime(2026, 3, 2), "Signature mismatch", "1201090000000011", "R07")));

            // DematDet picks the demat branch. The firm number, client BO ID and financial year
            // are the inputs that matter here.
            ListContainer vReply = Unpack<ListContainer>(new ClientInfoBLL(User()).GetClientInfoType(ClientInfoType.DematDet, 1, "1201090000000011", "2026-2027", "", "", "", "", "", ""));

            DematSetupSC vRequest = Assert.Single((List<DematSetupSC>)vReply[0]);
            Assert.Equal(9001, vRequest.NDRNNUMBER);
            Assert.Equal(100.0, vRequest.NQUANTITY);
            DematSetupDetSC vCertificate = Assert.Single((List<DematSetupDetSC>)vReply[1]);
            Assert.Equal(1100, vCertificate.CENDDISTINCTIVENO);
            // The rejection list is the reply's third item, after requests and certificates.
            Assert.Equal("Signature mismatch", Assert.Single((List<DematRejectDetSC>)vReply[2]).CREJECTIONREASON);
            LoggedCommand vCall = Sent("sp_getclientbillquery");
            // The client filter is not a bound value. It arrives as SQL text inside icclientaddr,
            // so the assertion looks for the quoted literal.
            Assert.Contains("cclientboid = '1201090000000011'", Convert.ToString(vCall["icclientaddr"]));
            // icholdingsql2 carries the rejection query, which reads the physical-to-demat table
            // together with the rejection code table.
            Assert.Contains("from TBLCDSLPHYSICALTODEMAT, TBLCDSLPHYTODEMATREJCODE", Convert.ToString(vCall["icholdingsql2"]));
        }

        [Fact]
        public void GetClientInfoTypeForFeesGivesTheClientsCharges()
        {
            OracleStandIn.Reset();
            // Only some of the listed columns get values in the anonymous object; the others are
            // left out of it.
            OracleStandIn.Answer("from vwcldpfees",
                Rows("NFEESCODE,DPFEES,NFIXEDAMOUNT,NMINIMUM,NMAXIMUM,NPERCENTAGE,NPERCERTIFICATE,DFROMDATE,DTODATE,CSETASDEFAULT,DLASTMODIFIEDDATE,NFREEINSTRUCTIONS,CINCLUDECDSLCHGSINRATE",
                    new { NFEESCODE = 5, DPFEES = "Debit instruction", NFIXEDAMOUNT = 25.5, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2027, 3, 31) }));

            // FeesDet picks the fees branch, with the same client and financial year as the demat
            // case.
            ListContainer vReply = Unpack<ListContainer>(new ClientInfoBLL(User()).GetClientInfoType(ClientInfoType.FeesDet, 1, "1201090000000011", "2026-2027", "", "", "", "", "", ""));

            FeeChargesDetSC vCharge = Assert.Single((List<FeeChargesDetSC>)vReply[0]);
            // The DPFEES column fills CDPFEESDESCRIPTION on the model.
            Assert.Equal("Debit instruction", vCharge.CDPFEESDESCRIPTION);
            // The to-date comes back as text in dd/MM/yyyy form, not as a DateTime.
            Assert.Equal("31/03/2027", vCharge.DTODATE);
            // Unlike the demat branch, the fees read is a plain query whose command text embeds
            // the client BO ID.
            Assert.Contains("cclientboid = '1201090000000011'", Sent("from vwcldpfees").CommandText);
        }
    }
}
