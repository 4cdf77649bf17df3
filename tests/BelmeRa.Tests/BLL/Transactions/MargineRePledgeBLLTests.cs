/*
 * Checks that loading a margin repledge returns the repledge, its types and the pledge it is taken
 * from. Four tables are answered for one procedure. The repledge row fills slot 0 and the types
 * fill slot 1, while the source pledge lands in slot 4 as a single details object. Slots 3 and 5
 * get no table and come back null.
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
    public class MargineRePledgeBLLTests
    {
        [Fact]
        public void GetMargineRePledgeDetailsLoadsTheRepledgeAndThePledgeItComesFrom()
        {
            OracleStandIn.Reset();
            // The repledge row carries 20 units worth 5000 and names the pledgee in the lower-case
            // cpledgeename column.
            OracleStandIn.Answer("spmarginrepledge",
                Rows("NMPSEQUENCENO,NSERIALNO,CSECURITYTYPE,CISINCODE,CISINSHORTNAME,NUNPLEDGEQUANTITY,NUNPLEDGEVALUE,NPLEDGEQTY,NPLEDGEVALUE,DTRANSACTIONDATE,CPLEDGORBOID,CPLEDGORBOIDNAME,DPLEDGEEXECDATE,DPLEDGEEXPDATE,CPLEDGEEBOID,CAGREEMENTNO,NSUBTRANSACTION,DDATEOFRECEIPT,NDPID,CMAKER,CFEESCODE,CUCC,NCCID,CTMID,CCMID,CEXCHANGEID,CSEGMENTCODE,CPLEDGECODE,CPLEDGESUBCODE,cpledgeename,CSTATUSFLAG",
                    new { NSERIALNO = 93L, CISINCODE = "INE001A01036", NUNPLEDGEVALUE = 4000.0, NPLEDGEQTY = 20.0, NPLEDGEVALUE = 5000.0, CEXCHANGEID = "NSE", cpledgeename = "CLEARING CORP", CSTATUSFLAG = "P" }),
                Table("CPLEDGETYPE,CPLEDGECODE", Row("MARGIN REPLEDGE", "MR")),
                Table("CPLEDGESUBTYPE,CPLEDGESUBCODE,CPLEDGECODE", Row("TO CC", "C", "MR")),
                Rows("nserialno,NPLEDGESEQUENCENO,CPLEDGORBOID,cpledgorboidname,CPLEDGEEBOID,DDATEOFPLEDGE,DPLEDGEEXPDATE,CISINCODE,CISINSHORTNAME,CSECURITYTYPE,CAGREEMENTNO,NAVAILABLEQTY,NPLEDGEVALUE,DPLEDGEEXECDATE,CPLEDGEDESC,NDPID,CREMARKS,CPLEDGECODE,NCCID,CUCC,CTMID,CCMID,CENTITY,NPLEDGEQTY,CSEGMENTCODE,CPLEDGESUBCODE,CINTERNALSLIPNO,CEXCHANGEID,nmargiprfno,nclosingrate,CREASONCODE,CREASONDESC",
                    new { nserialno = 88L, NPLEDGESEQUENCENO = 5001L, cpledgorboidname = "ASHA RAO", NAVAILABLEQTY = 20.0, nclosingrate = 250.0, CREASONCODE = "R2" }));

            // NSequenceNo 5001 matches the source pledge row's NPLEDGESEQUENCENO, and Nserialno 93
            // matches the repledge row's NSERIALNO.
            MargineRePledgeParam vParam = new MargineRePledgeParam { NFirmNumber = 1, ICoption = "SLMRPledgeLoad", NSequenceNo = 5001, Nserialno = 93, CClientBoid = "1201090000000011" };
            ListContainer vReply = Unpack<ListContainer>(new MargineRePledgeBLL(User()).GetMargineRePledgeDetails(vParam));

            MargineRePledgeSC vRepledge = Assert.Single((List<MargineRePledgeSC>)vReply[0]);
            Assert.Equal(20.0, vRepledge.NPLEDGEQTY);
            Assert.Equal(5000.0, vRepledge.NPLEDGEVALUE);
            Assert.Equal("CLEARING CORP", vRepledge.cpledgeename);
            Assert.Equal("MR", Assert.Single((List<MarginePledgeTypeSC>)vReply[1]).CPLEDGECODE);
            Assert.Null(vReply[3]);
            MargineRePledgeDetailsSC vPledge = (MargineRePledgeDetailsSC)vReply[4];
            // The cpledgorboidname column of the source pledge row becomes CCLIENTNAME.
            Assert.Equal("ASHA RAO", vPledge.CCLIENTNAME);
            Assert.Equal(20.0, vPledge.NAVAILABLEQTY);
            Assert.Null(vReply[5]);
            LoggedCommand vSent = Sent("spmarginrepledge");
            Assert.Equal(5001L, vSent["inpledgesequenceno"]);
            // The load option passes through as icoption, and the sequence number as the long
            // inpledgesequenceno.
            Assert.Equal("SLMRPledgeLoad", vSent["icoption"]);
        }
    }
}
