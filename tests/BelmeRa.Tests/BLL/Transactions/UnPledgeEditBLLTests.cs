/*
 * Checks UnPledgeEditBLL's load and save. Loading with SLUnPledgeEdit sends the option, sequence
 * number and client id to Spunpledgewpf. The release to edit fills slot 0 of a ListContainer, and
 * the pledge types and subtypes from the second and third results fill slots 1 and 2. Saving
 * writes the edited rows to an upload file, hands the file and the action letter to
 * spunpledgedetailswpf, and returns its ocresult.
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
    public class UnPledgeEditBLLTests
    {
        [Fact]
        public void GetUnPledgeEditDetailsLoadsTheReleaseToEditWithItsTypes()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Spunpledgewpf",
                Rows("NDPID,DTRANSACTIONDATE,NSERIALNO,NPLEDGESEQUENCENO,CPLEDGORBOID,CISINCODE,CSECURITYTYPE,CPLEDGEEBOID,CAGREEMENTNO,NQUANTITY,NPLEDGEVALUE,NSUBTRANSACTION,CCLIENTNAME,CISINSHORTNAME,CPLEDGECODE,CPLEDGESUBCODE,CINTERNALSLIPNO,CPLEDGETYPE,CPLEDGESUBTYPE,DPLEDGEEXPDATE,DDATEOFPLEDGE,DDATEOFRECEIPT,CREMARKS",
                    new { NSERIALNO = 77L, NPLEDGESEQUENCENO = 4001L, CCLIENTNAME = "ASHA RAO", NQUANTITY = 40.0, DTRANSACTIONDATE = new DateTime(2026, 4, 2) }),
                Table("CPLEDGETYPE,CPLEDGECODE", Row("PLEDGE", "P")),
                Table("CPLEDGESUBTYPE,CPLEDGESUBCODE,CPLEDGECODE", Row("MARGIN", "M", "P")));

            UnPledgeParam vParam = new UnPledgeParam { NFirmNumber = 1, ICoption = "SLUnPledgeEdit", NSequenceNo = 4001, CClientBoid = "1201090000000011" };
            ListContainer vReply = Unpack<ListContainer>(new UnPledgeEditBLL(User()).GetUnPledgeEditDetails(vParam));

            UnPledgeEditSC vRelease = Assert.Single((List<UnPledgeEditSC>)vReply[0]);
            Assert.Equal("ASHA RAO", vRelease.CCLIENTNAME);
            // The release's NQUANTITY of 40 is kept as NOLDQUANTITY.
            Assert.Equal(40.0, vRelease.NOLDQUANTITY);
            // DTRANSACTIONDATE becomes DUnPledgeDate.
            Assert.Equal(new DateTime(2026, 4, 2), vRelease.DUnPledgeDate);
            Assert.Equal("P", Assert.Single((List<PledgeTypeSC>)vReply[1]).CPLEDGECODE);
            Assert.Equal("M", Assert.Single((List<PledgeSubTypeSC>)vReply[2]).CPLEDGESUBCODE);
            LoggedCommand vSent = Sent("Spunpledgewpf");
            Assert.Equal("SLUnPledgeEdit", vSent["icoption"]);
            // NSequenceNo was set to 4001 and is sent as the long 4001L under Insequenceno.
            Assert.Equal(4001L, vSent["Insequenceno"]);
            Assert.Equal("1201090000000011", vSent["Icclientboid"]);
        }

        [Fact]
        public void SaveUnPledgeEditDetailsHandsTheEditedRowsAndTheActionToTheUnpledgeProcedure()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("spunpledgedetailswpf").Out("ocresult", "Updated Successfully");

                // The edit save uses the same procedure as the new-entry save in UnPledgeBLL; the
                // action letter U tells them apart.
                string vResult = new UnPledgeEditBLL(User()).SaveUnPledgeEditDetails(new UnPledgeParam { CFilename = "4001|INE001A01036|30" }, "U");

                Assert.Equal("Updated Successfully", vResult);
                LoggedCommand vSent = Sent("spunpledgedetailswpf");
                Assert.Equal("U", vSent["icuact"]);
                // The file sent holds CFilename's text unchanged.
                Assert.Equal("4001|INE001A01036|30", vFolder.Read((string)vSent["Icfilename"]).Trim());
            }
        }
    }
}
