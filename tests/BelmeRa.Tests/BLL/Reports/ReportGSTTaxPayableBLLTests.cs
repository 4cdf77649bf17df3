/*
 * Checks the GST tax payable report over one firm and one month. The main query returns two client
 * bills under one GST number, one marked B2B and one B2CS. The report returns them in a
 * ListContainer alongside totals per GST number, tax summaries, per-kind bill lists and an upload
 * list built from the invoice query. The journal-income query answers with no rows. Each slot is
 * read by its index, so the container's layout is part of what is tested.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using BLL.Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ReportGSTTaxPayableBLLTests
    {
        /// <summary>
        /// Fragments of the main GST query and the invoice query, used both to answer them and to
        /// find them in the log.
        /// </summary>
        private const string GstQuery = "Trim(c.Cclientname) As Cclientname, TBLCDSLCLDETAILS.citpannumber";
        private const string InvoiceQuery = "Select a.Cclientboid as Cclientboid, a.ninvoicenumber";
        private const string GstColumns = "CCLIENTBOID,CCLIENTNAME,CITPANNUMBER,CLDCLIENTCODE,CGSTNUMBER,NBILLNUMBER,CCLBRSERVICESTATE,CCLIENTSTATE,CCLIENTGSTNO,NGSTINVOICENUMBER,DSTARTTRANSACTIONDATE,DENDTRANSACTIONDATE,ntaxableamt,nnontaxableamt,NDIFFCHG,NBILLVALUE,NCGSTVALUE,NCGSTPERCENT,NSGSTVALUE,NSGSTPERCENT,NUGSTVALUE,NUGSTPERCENT,NIGSTVALUE,NIGSTPERCENT,NSERVICETAXKERALAVALUE,NSERVICETAXKERALAPERCENT,nstampduty,B2B,B2CL,B2CS,CACKNOWLEDGEMENTNUMBER";

        [Fact]
        public void GetGSTTaxPayabledetailsTotalsTheTaxPerGstNumberAndSplitsTheInvoicesByKind()
        {
            OracleStandIn.Reset();
            // Both bills share a GST number and a state, so they fold into a single total row.
            OracleStandIn.Answer(GstQuery, Rows(GstColumns,
                new { CCLIENTBOID = "1201090000000011", CGSTNUMBER = "27AAAAA1111A1Z1", CCLBRSERVICESTATE = "MH", CCLIENTSTATE = "MH", ntaxableamt = 100.0, NBILLVALUE = 118.0, NCGSTVALUE = 9.0, NCGSTPERCENT = 9.0, NSGSTVALUE = 9.0, NSGSTPERCENT = 9.0, B2B = "1" },
                new { CCLIENTBOID = "1201090000000022", CGSTNUMBER = "27AAAAA1111A1Z1", CCLBRSERVICESTATE = "MH", CCLIENTSTATE = "MH", ntaxableamt = 200.0, NBILLVALUE = 236.0, NCGSTVALUE = 18.0, NCGSTPERCENT = 9.0, NSGSTVALUE = 18.0, NSGSTPERCENT = 9.0, B2CS = "1" }));
            OracleStandIn.Answer(InvoiceQuery, Rows("cstatgstnumber,NGSTINVOICENUMBER,CCLIENTBOID,CCLBRSERVICESTATE,CGSTINVOICENUMBER,ccompanydpid,DBILLDATE,DENDTRANSACTIONDATE,NIGSTVALUE,NCGSTVALUE,NSGSTVALUE,NUGSTVALUE,ntaxableamt,NIGSTPERCENT,NCGSTPERCENT,NUGSTPERCENT,CCLIENTGSTNO,CCLIENTNAME,nserviceaccode,csacdesc,cclientbillgststate,cclientaddress1,cclientaddress2,cclientaddress3,CCLIENTCITY,CCLIENTPINCODE",
                new { CCLIENTBOID = "1201090000000011", NGSTINVOICENUMBER = 7001.0, DENDTRANSACTIONDATE = new DateTime(2026, 4, 30), NCGSTVALUE = 9.0, NSGSTVALUE = 9.0, ntaxableamt = 100.0, cclientbillgststate = 27.0 }));
            // The journal-income query answers with no rows, so no journal amounts enter the
            // results.
            OracleStandIn.Answer("with tbljvincome as", Rows("CACCOUNTCODE,CCLIENTNAME,CBRANCHCODE,CCLIENTSERVICESTATE,CCLIENTSTATE,ninvoicenumber,CCLIENTGSTNO,DJOURNALDATE,NJVAMT,NJVCGST,NJVSGST,NJVIGST,NJVUGST"));
            GSTTaxPayableParamSC vParam = new GSTTaxPayableParamSC { NFIRMNUMBER = 1, NDPID = 12345, CFINANCIALYEAR = "2026-2027", DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30) };

            ListContainer vReply = Unpack<ListContainer>(new ReportGSTTaxPayableBLL(User()).getGSTTaxPayabledetails(vParam));

            Assert.Equal(2, ((List<GSTTaxPayableSC>)vReply[0]).Count);
            // One row per GST number: bill value 118 + 236 = 354, taxable amount 100 + 200 = 300,
            // and GST 9 + 9 + 18 + 18 = 54.
            GSTTaxPayableSC vTotal = Assert.Single((List<GSTTaxPayableSC>)vReply[1]);
            Assert.Equal(354.0, vTotal.NBILLVALUE);
            Assert.Equal(54.0, vTotal.NGSTTOTAL);
            Assert.Equal(300.0, vTotal.NTAXABLEAMOUNT);
            Assert.Empty((List<GSTTaxPayableSC>)vReply[2]);
            // Central tax at the shared 9 percent rate sums to 9 + 18 = 27.
            Assert.Equal(27.0, Assert.Single((List<GSTTaxPayableSC>)vReply[3]).NCGSTVALUE);
            // Slot five holds only the B2B bill and slot seven only the B2CS one.
            Assert.Equal("1201090000000011", Assert.Single((List<GSTTaxPayableSC>)vReply[5]).CCLIENTBOID);
            Assert.Equal("1201090000000022", Assert.Single((List<GSTTaxPayableSC>)vReply[7]).CCLIENTBOID);
            GSTUDYOGSC vUpload = Assert.Single((List<GSTUDYOGSC>)vReply[9]);
            // The invoice number 7001.0 is written as text with no decimals.
            Assert.Equal("7001", vUpload.NTRN);
            // Slot thirteen is expected to be left null.
            Assert.Null(vReply[13]);
            string vSql = Sent(GstQuery).CommandText;
            Assert.Contains("TO_DATE('01/04/2026','dd/mm/yyyy')", vSql);
            // The dates and the firm number are inlined as literals in the SQL.
            Assert.Contains("TBLCDSLOBLIGETORYBILL.nfirmnumber = 1", vSql);
        }
    }
}
