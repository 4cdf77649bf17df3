/*
 * Covers three BLL classes that work on imported instruction batches. Two of them read
 * sp_getinstdelete, which answers with a batch list and an instruction list, and the third runs
 * sp_instdelete for one batch. Each test sets the procedure's answer, calls the BLL, then checks
 * the shape of the reply and the parameters logged for the call.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    /// <summary>
    /// The screens that delete a batch of instructions (plain, MTF and margin pledges) imported
    /// from the front office.
    /// </summary>
    public class ImportedInstructionDeletionTests
    {
        /// <summary>
        /// Both read tests answer this one procedure; the plain and MTF screens reach it through
        /// different BLL classes and FILETYPE values.
        /// </summary>
        private const string Batches = "dpcdsl.pk_executequeryaddonutils.sp_getinstdelete";

        [Fact]
        public void GetBatchDetailNoOfAChosenBatchGivesTheBatchesAndItsInstructions()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer(Batches,
                Table("NIMPBATCHNO,CBATCHTYPE", Row(7m, "OFFMKT")),
                Table("CCLIENTBOID,CCLIENTNAME,CISINCODE,NQUANTITY,NSERIALNO,DEXECUTIONDATE", Row("1201234500000001", "ASHA RAO", "INE002A01018", 25m, 601m, new DateTime(2026, 4, 30))));

            // NBATCHNO is set here, so the reply also carries the batch's instructions as item 1.
            ListContainer vReply = Unpack<ListContainer>(new DeleteInstructionImportedfromJallaLorBLL(User()).GetBatchDetailNo(
                new ImportedfromJallaLorDetailSC { NFIRMNUMBER = 1, DDATE = new DateTime(2026, 4, 30), FILETYPE = 2, NBATCHNO = 7 }));

            // Each batch row becomes a ComboBoxData: the batch number as text (7 gives "7") is the
            // value, and CBATCHTYPE goes to COtherDetails.
            ComboBoxData vBatch = Assert.Single((ComboBoxSource)vReply[0]);
            Assert.Equal("7", vBatch.CValueMember);
            Assert.Equal("OFFMKT", vBatch.COtherDetails);
            DeleteInstructionImportedfromJallaLorSC vInstruction = Assert.Single((List<DeleteInstructionImportedfromJallaLorSC>)vReply[1]);
            Assert.Equal(601, vInstruction.NSERIALNO);
            // CCMID is not among the returned columns, so it stays null.
            Assert.Null(vInstruction.CCMID);
            Assert.Equal("30/04/2026", Sent("sp_getinstdelete")["icinstdate"]);
        }

        [Fact]
        public void GetMTFBatchDetailNoWithoutABatchGivesOnlyTheBatches()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer(Batches, Table("NIMPBATCHNO,CBATCHTYPE", Row(8m, "MTF")), Table("NSERIALNO,CPLEDGORBOID", Row(1m, "1201234500000001")));

            ListContainer vReply = Unpack<ListContainer>(new DeleteMTFInstrucImportedfromJallaLorBLL(User()).GetMTFBatchDetailNo(
                new MTFImportedfromJallaLorDetailSC { NFIRMNUMBER = 1, DDATE = new DateTime(2026, 4, 30), FILETYPE = 5 }));

            Assert.Equal("MTF", Assert.Single((ComboBoxSource)vReply[0]).COtherDetails);
            // With no NBATCHNO the second item is null, even though the answer holds an
            // instruction table.
            Assert.Null(vReply[1]);
            Assert.Equal("30/04/2026", Sent("sp_getinstdelete")["icinstdate"]);
        }

        [Fact]
        public void SaveMarginInstructionDeleteDetailsDeletesTheBatch()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.sp_instdelete").Out("ocresult", "OK 3 deleted");

            string vResult = new DeleteMarginInstructionImportedfromJallaLorBLL(User()).SaveMarginInstructionDeleteDetails(
                new MarginImportedfromJallaLorDetailSC { NFIRMNUMBER = 1, DDATE = new DateTime(2026, 4, 30), FILETYPE = 6, NBATCHNO = 9, CFILENAME = "margin9.csv" }, "D");

            // ocresult "OK 3 deleted" comes back without its first word.
            Assert.Equal("3 deleted", vResult);
            LoggedCommand vCall = Sent("sp_instdelete");
            Assert.Equal(9, Convert.ToInt32(vCall["inbatchno"]));
            Assert.Equal("30/04/2026", vCall["icdateofissue"]);
            // The second argument of SaveMarginInstructionDeleteDetails reaches icuact.
            Assert.Equal("D", vCall["icuact"]);
        }
    }
}
