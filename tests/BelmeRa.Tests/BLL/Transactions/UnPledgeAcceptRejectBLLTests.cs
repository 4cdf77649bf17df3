/*
 * Checks UnPledgeAcceptRejectBLL.GetUnPledgeAcceptRejectDetails, which sends the parameter's
 * option to Spunpledgewpf and reads three result sets. The release rows of the first set become
 * UnPledgeSC items in slot 0. The pledge subtypes of the third set become a ComboBoxSource in slot
 * 1.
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
    public class UnPledgeAcceptRejectBLLTests
    {
        [Fact]
        public void GetUnPledgeAcceptRejectDetailsListsTheReleasesAndTheSubTypesOfTheThirdResult()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Spunpledgewpf",
                Rows("NSERIALNO,NPLEDGESEQUENCENO,CSECURITYTYPE,CISINCODE,CISINSHORTNAME,NQUANTITY,CPLEDGESUBCODE,CPLEDGORBOID,CCLIENTNAME,DTRANSACTIONDATE,CPLEDGEEBOID,NSUBTRANSACTION,CAGREEMENTNO,CUNPLARSTATUS,CINTERNALSLIPNO,CUNPLARREMARKS",
                    new { NSERIALNO = 91L, CISINCODE = "INE001A01036", NQUANTITY = 15.0, CCLIENTNAME = "ASHA RAO", CUNPLARSTATUS = "A" }),
                Table("CPLEDGETYPE,CPLEDGECODE", Row("PLEDGE", "P")),
                Table("CPLEDGESUBTYPE,CPLEDGESUBCODE,CPLEDGECODE", Row("MARGIN", "M", "P"), Row("LOAN", "L", "P")));

            // SLUnPledgeAR goes out as icoption, which is checked at the end.
            UnPledgeParam vParam = new UnPledgeParam { NFirmNumber = 1, ICoption = "SLUnPledgeAR", CClientBoid = "1201090000000011" };
            ListContainer vReply = Unpack<ListContainer>(new UnPledgeAcceptRejectBLL(User()).GetUnPledgeAcceptRejectDetails(vParam));

            UnPledgeSC vRelease = Assert.Single((List<UnPledgeSC>)vReply[0]);
            Assert.Equal("A", vRelease.CUNPLARSTATUS);
            // The release's status and quantity are read from the first result.
            Assert.Equal(15.0, vRelease.NQUANTITY);
            ComboBoxSource vSubTypes = (ComboBoxSource)vReply[1];
            // Each subtype's code becomes CValueMember and its name DisplayMember, in row order:
            // M, then L.
            Assert.Equal(new[] { "M", "L" }, vSubTypes.ConvertAll(c => c.CValueMember));
            Assert.Equal("MARGIN", vSubTypes[0].DisplayMember);
            Assert.Equal("SLUnPledgeAR", Sent("Spunpledgewpf")["icoption"]);
        }
    }
}
