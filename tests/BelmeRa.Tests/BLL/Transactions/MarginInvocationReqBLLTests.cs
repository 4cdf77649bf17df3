/*
 * Checks that loading a margin invocation request maps the confiscation columns onto invocation
 * fields and returns its types and the pledges it draws on. Four tables are answered for one
 * procedure. Slot 0 of the reply holds the request, slot 1 the types and slot 3 the pledge
 * details, while the fifth slot is left null.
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
    public class MarginInvocationReqBLLTests
    {
        [Fact]
        public void GetMarginInvocationReqDetailsLoadsTheInvocationWithItsConfiscationCodes()
        {
            OracleStandIn.Reset();
            // Only the columns set in each anonymous object are given values in these rows.
            OracleStandIn.Answer("sp_getmarginconfiscate",
                Rows("NSERIALNO,NSUBTRANSACTION,NPLEDGESEQUENCENO,CINTERNALSLIPNO,DCONFISCATESETUPDATE,CPLEDGORBOID,CPLEDGORBOIDNAME,CPLEDGEEBOID,CCONFISCATECODE,CCONFISCATESUBCODE,CISINCODE,CISINSHORTNAME,NQUANTITY,NPLEDGEVALUE,CSECURITYTYPE,CAGREEMENTNO,CMAKER,CCHECKER,CSTATUSFLAG,CCDSLPLEDGECODE,CCDSLPLEDGESUBCODE,DDATEOFRECEIPT,CREMARKS,NCONAMOUNT,CCONFISCATEFROM",
                    new { NSERIALNO = 71L, CCONFISCATECODE = "MC", CCONFISCATESUBCODE = "D", NQUANTITY = 5.0, NCONAMOUNT = 1250.0, CCONFISCATEFROM = "MP", DCONFISCATESETUPDATE = new DateTime(2026, 11, 2) }),
                Table("CPLEDGETYPE,CPLEDGECODE", Row("MARGIN INVOCATION", "MC")),
                Table("CPLEDGESUBTYPE,CPLEDGESUBCODE,CPLEDGECODE", Row("DEFAULT", "D", "MC")),
                Rows("NFIRMNUMBER,NPLEDGESEQUENCENO,CPLEDGORBOID,CCLIENTNAME,DPLEDGESETUPDATE,CPLEDGEEBOID,CISINCODE,CISINSHORTNAME,DPLEDGEEXPDATE,DDATEOFPLEDGE,NAVAILABLEQTY,nexistqty,nquantity,NSERIALNO",
                    new { NPLEDGESEQUENCENO = 5001L, NAVAILABLEQTY = 25.0, nquantity = 30.0 }));

            // ICoption is passed through to the procedure as icoption.
            MarginInvocationReqParam vParam = new MarginInvocationReqParam { NFirmNumber = 1, NSerialNo = 71, NPLEDGESEQUENCENO = 5001, CInvocationoption = "MP", ICoption = "SLConPledgeLoad" };
            ListContainer vReply = Unpack<ListContainer>(new MarginInvocationReqBLL(User()).GetMarginInvocationReqDetails(vParam));

            MarginInvocationReqSC vInvocation = Assert.Single((List<MarginInvocationReqSC>)vReply[0]);
            // CCONFISCATECODE and CCONFISCATESUBCODE arrive as the invocation code and subcode,
            // and CCONFISCATEFROM arrives as cunpledgedfrom.
            Assert.Equal("MC", vInvocation.CINVOCATIONCODE);
            Assert.Equal("D", vInvocation.CINVOCATIONSUBCODE);
            Assert.Equal("MP", vInvocation.cunpledgedfrom);
            Assert.Equal(1250.0, vInvocation.NCONAMOUNT);
            Assert.Equal("MC", Assert.Single((List<MarginInvocationReqTypeSC>)vReply[1]).CPLEDGECODE);
            Assert.Equal(25.0, Assert.Single((List<MarginInvocationReqDetailsSC>)vReply[3]).NAVAILABLEQTY);
            // No fifth table is answered, so that slot comes back null.
            Assert.Null(vReply[4]);
            Assert.Equal("SLConPledgeLoad", Sent("sp_getmarginconfiscate")["icoption"]);
        }
    }
}
