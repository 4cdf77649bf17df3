/*
 * Checks the transaction-type-wise report. It lists transactions of the chosen types within a date
 * range, and it passes the closing rate and amount through unchanged. The SQL is checked for its
 * date format and firm filter.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class TransactionTypeWiseReportBLLTests
    {
        [Fact]
        public void GetTransactionTypeWiseDataListsTheTransactionsOfTheChosenTypes()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("TBLCDSLISINCAmain as", WideRow("DTRANSACTIONDATE,NCDSLTRANSACTIONNO,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,CBRANCHCODE,CFAMILYCODE,cldclientcode,CDRCR,NQUANTITY,CSETTLENO,CTRANSTATUS,CCOUNTERDP,CCOUNTERBENID,CGROUPCODE,CCATYPEDESC,NDIVINTAMT,NDIVIDEND,CCUSTOMERSTATUS,Citpannumber,nclosingrate,namt,ctrantypedescription,cdpname",
                "DTRANSACTIONDATE", new DateTime(2026, 11, 3), "CCLIENTBOID", "1201234500000001", "CDRCR", "Debit", "NQUANTITY", 10.0, "nclosingrate", 12.5, "namt", 125.0, "ctrantypedescription", "Off market"));

            ListContainer vReply = Unpack<ListContainer>(new TransactionTypeWiseReportBLL(User()).GetTransactionTypeWiseData(
                new TransactionTypewiseReportParamSC { NFIRMNUMBER = 1, CTRANSACTIONTYPE = "2,3", DFROMDATE = new DateTime(2026, 11, 1), DTODATE = new DateTime(2026, 11, 30) }));

            TransactionTypewiseDetailsSC vTransaction = Assert.Single((List<TransactionTypewiseDetailsSC>)vReply[0]);
            Assert.Equal("Off market", vTransaction.ctrantypedescription);
            Assert.Equal(125.0, vTransaction.namt);
            string vSql = Sent("TBLCDSLISINCAmain as").CommandText;
            // In this query the from-date is written as '01Nov2026' (day, short month name, year).
            // This differs from the day-first, slash-separated dates used by other reports.
            Assert.Contains("TBLCDSLTRNHISTORYNEW.dtransactiondate >= '01Nov2026'", vSql);
            Assert.Contains("where TBLCDSLTRNHISTORYNEW.nfirmnumber = 1", vSql);
        }
    }
}
