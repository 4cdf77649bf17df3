/*
 * Checks that loading a pledge returns the pledge, its details, ISIN lines, holdings, types and
 * subtypes. Six tables are answered for one procedure. The reply is searched by type with
 * GetSourceOfType rather than by slot index, so these checks do not depend on the slot order.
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
    public class PledgeBLLTests
    {
        [Fact]
        public void GetPledgeDetailsAnswersThePledgeItsIsinsHoldingsAndTypes()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("spgetpledgedetails",
                Rows("NSERIALNO,NFIRMNUMBER,CPLEDGORBOID,CSTATUSFLAG,CMAKER,NENTRYMETHOD,NPLEDGESEQUENCENO,CINTERNALSLIPNO,DDATEOFPLEDGE,NSUBTRAN",
                    new { NSERIALNO = 301L, NFIRMNUMBER = 1, CPLEDGORBOID = "1201090000000011", CSTATUSFLAG = "P", NPLEDGESEQUENCENO = 4001L }),
                Rows("DTRANSACTIONDATE,CPLEDGECODE,CPLEDGORBOID,CPLEDGEEBOID,DDATEOFPLEDGE,DPLEDGEEXPDATE,CAGREEMENTNO,CSECURITYTYPE,CCLIENTNAME,NTRANSACTION,CPLEDGESUBCODE,CPLEDGETYPE,CPLEDGESUBTYPE,CSTATUSFLAG,CMAKER,NPLEDGESEQUENCENO,NFIRMNUMBER,CCHECKER,CPLEDGEENAME,CPLARSTATUS,PLACCEPTREJECT,CPLAREXPORT,CINTERNALSLIPNO,CPLARREMARKS,DACCEPTDATE,CLOCKINID,DDATEOFRECEIPT,NSERIALNO,CREASONCODE",
                    new { CPLEDGORBOID = "1201090000000011", CPLEDGEEBOID = "1201090000000099", CAGREEMENTNO = "AGR-17", DDATEOFPLEDGE = new DateTime(2026, 2, 10), CPLEDGEENAME = "BANK OF X", NSERIALNO = 301L }),
                Rows("CISINCODE,NQUANTITY,CISINSHORTNAME,NSUBTRANSACTION,NPLEDGEVALUE,NUNPLEDGEQUANTITY,NCONFISCATEQUANTITY,CLRATE,NEXCHNGEID,NCCID,CUCC,CSEGMENTCODE,CCMID,CTMID,CENTITY",
                    new { CISINCODE = "INE001A01036", NQUANTITY = 100.0, NPLEDGEVALUE = 25000.0, NUNPLEDGEQUANTITY = 40.0, CENTITY = "I" }),
                Table("CISINCODE,CISINSHORTNAME,NHOLDINGQTY,NCLOSINGRATE,NVALUE", Row("INE001A01036", "ACME LTD", 500.0, 250.0, 125000.0)),
                Table("CPLEDGETYPE,CPLEDGECODE", Row("PLEDGE", "P")),
                Table("CPLEDGESUBTYPE,CPLEDGESUBCODE,CPLEDGECODE", Row("MARGIN", "M", "P")));

            // WindowType is sent to the procedure as the option, here "Pledge".
            PledgeParam vParam = new PledgeParam { FirmNumber = 1, SerialNo = 301, ClientBoid = "1201090000000011", WindowType = "Pledge" };
            ListContainer vReply = Unpack<ListContainer>(new PledgeBLL(User()).GetPledgeDetails(vParam));

            // The single request row keeps its status flag "P".
            Assert.Equal("P", Assert.Single(vReply.GetSourceOfType<List<PledgeSC>>()).CSTATUSFLAG);
            PledgeDetailsSC vDetails = vReply.GetSourceOfType<PledgeDetailsSC>();
            Assert.Equal("AGR-17", vDetails.CAGREEMENTNO);
            Assert.Equal("BANK OF X", vDetails.CPLEDGENAME);
            // No date of receipt recorded: the date of pledge stands in for it.
            Assert.Equal(new DateTime(2026, 2, 10), vDetails.DDATEOFRECEIPT);
            // PRFNO is taken from the details row's serial number, 301.
            Assert.Equal(301L, vDetails.PRFNO);
            PledgeISINSC vIsin = Assert.Single(vReply.GetSourceOfType<List<PledgeISINSC>>());
            Assert.Equal(40.0, vIsin.NUNPLEDGEQUANTITY);
            // The CENTITY column of the ISIN row arrives as CIdentifier, and NUNPLEDGEQUANTITY
            // keeps the 40 answered against a quantity of 100.
            Assert.Equal("I", vIsin.CIdentifier);
            Assert.Equal(125000.0, Assert.Single(vReply.GetSourceOfType<List<PledgeHoldingSC>>()).NVALUE);
            Assert.Equal("M", Assert.Single(vReply.GetSourceOfType<List<PledgeSubTypeSC>>()).CPLEDGESUBCODE);
            LoggedCommand vSent = Sent("spgetpledgedetails");
            // The serial number is sent as the long 301 under the name Inserialno, with a capital
            // I.
            Assert.Equal(301L, vSent["Inserialno"]);
            Assert.Equal("Pledge", vSent["icoption"]);
        }
    }
}
