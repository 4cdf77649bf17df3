/*
 * Tests the demat business class. GetDemat turns one procedure's four result sets into a DRF
 * request, its certificates and two lists. CheckDematDetails returns the procedure's result and
 * puts the ledger balance and client code in an out array.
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
    public class DematBLLTests
    {
        [Fact]
        public void GetDematLoadsTheRequestOfTheDrfWithItsCertificatesAndTheLists()
        {
            OracleStandIn.Reset();
            // WideRow lists every column and then gives name and value pairs for only the few this
            // test sets.
            OracleStandIn.Answer("dpcdsl.pk_executequerytransactions.sp_getdematwpf",
                WideRow("NTRANSACTION,CDRFNUMBER,DENTRYDATE,DDATEOFRECEIPT,CCLIENTBOID,CCLIENTNAME,CSHFIRSTNAME,CSHMIDDLENAME,CSHLASTNAME,CTHFIRSTNAME,CTHMIDDLENAME,CTHLASTNAME,NDRNNUMBER,CSECURITYTYPE,CLOCKINSTATUS,CLOCKINCODE,CLOCKINREMARKS,DLOCKINEXPIRYDATE,CCOURIERCODE,CCOURIERNAME,CINTERNALDOCUMENTID,DDISPATCHDATE,NFIRMNUMBER,DCOURIERDATE,CCONSIGNEENUMBER,CREMARKS,NENTRYMETHOD,CMAKER,CCHECKER,CISINCODE,CISINSHORTNAME,CSECURITYTYPEDESCRIPTION,NISINPAIDUPVAL,CGENREMARK,cstatusflag,NTOTALQUANTITY,NTOTALCERTIFICATE,CFEESCODE,CDOCUMENTDESC,creject,CDISPATCHNAME,CENTRYTIME",
                    "NTRANSACTION", 77, "CDRFNUMBER", "DRF-7", "DENTRYDATE", new DateTime(2026, 12, 5), "DDATEOFRECEIPT", new DateTime(2026, 12, 4),
                    "CSHFIRSTNAME", "Ravi", "CSHMIDDLENAME", "K", "CSHLASTNAME", "Rao", "NDRNNUMBER", 4401L, "NTOTALQUANTITY", 100.0,
                    "DLOCKINEXPIRYDATE", new DateTime(2027, 1, 1), "DDISPATCHDATE", new DateTime(2026, 12, 6), "DCOURIERDATE", new DateTime(2026, 12, 6)),
                Table("NTRANSACTION,CDRFNUMBER,DENTRYDATE,NSUBTRANSACTION,NQUANTITY,CCERTIFICATENUMBER,CCERTIFICATENUMBERTO,NNOOFCERTIFICATES,CFOLIONUMBER,CSTARTDISTINCTIVENO,CENDDISTINCTIVENO",
                    Row(77, "DRF-7", new DateTime(2026, 12, 5), 1, 100.0, "C-10", "C-11", 2, "F-1", "1001", "1100")),
                Table("CSECURITYTYPEDESCRIPTION,CSECURITYTYPE", Row("Equity", "EQ")),
                Table("CDOCUMENTDESC,CDOCUMENTTYPE", Row("Share certificate", "SC")));
            var vUser = User();
            // The user is given a financial year before the demat load.
            vUser.CFINANCIALYEAR = "2026-2027";

            ListContainer vReply = Unpack<ListContainer>(new DematBLL(vUser).GetDemat(1, "DRF-7", "N"));

            var vDemat = (DematSC)vReply[0];
            Assert.Equal(4401L, vDemat.NDRNNUMBER);
            Assert.Equal(new DateTime(2026, 12, 4), vDemat.DDATEOFRECEIPT);
            // The first, middle and last names "Ravi", "K" and "Rao" are joined with single
            // spaces.
            Assert.Equal("Ravi K Rao", vDemat.CSHFULLNAME);
            CertificateSC vCertificate = Assert.Single((List<CertificateSC>)vReply[1]);
            // NTOTAL takes the certificate row's NQUANTITY of 100.
            Assert.Equal(100.0, vCertificate.NTOTAL);
            // Both combos take their values from the second column of their tables, the type
            // codes.
            Assert.Equal("EQ", Assert.Single((ComboBoxSource)vReply[2]).CValueMember);
            Assert.Equal("SC", Assert.Single((ComboBoxSource)vReply[3]).CValueMember);
            // The fifth slot of the reply is null.
            Assert.Null(vReply[4]);
            LoggedCommand vQuery = Sent("sp_getdematwpf");
            Assert.Equal("DRF-7", vQuery["icdrfnumber"]);
            Assert.Equal("N", vQuery["icsearchlist"]);
        }

        [Fact]
        public void CheckDematDetailsAnswersTheResultWithTheLedgerBalanceAndTheClientCode()
        {
            OracleStandIn.Reset();
            // This procedure answers with output parameters only and no tables.
            OracleStandIn.Answer("dpcdsl.sp_checkdematdetails").Out("ocresultoutchar", "Y").Out("ocledgerbalanceoutchar", "-250.50").Out("ocldclientcodeoutchar", "LD-11");

            string vResult = new DematBLL(User()).CheckDematDetails(1, "1201090000000011", "2026-2027", "I", out string[] vParam);

            Assert.Equal("Y", vResult);
            // The out array holds the ledger balance and then the client code, both as the
            // returned strings, so "-250.50" keeps its text form.
            Assert.Equal(new[] { "-250.50", "LD-11" }, vParam);
            Assert.Equal("1201090000000011", Sent("sp_checkdematdetails")["icclientboidchar"]);
        }
    }
}
