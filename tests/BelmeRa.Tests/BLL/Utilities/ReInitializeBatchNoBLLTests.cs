/*
 * Tests ReInitializeBatchNoBLL.GetInitBatchDetails, where the filter's ICOPTION picks the
 * procedure: COMMON reads sp_commonbatch and BO UPLOAD reads sp_individualbatch.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class ReInitializeBatchNoBLLTests
    {
        [Fact]
        public void GetInitBatchDetailsOfACommonBatchListsItsInstructions()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_initbatch.sp_commonbatch",
                Table("CINSTRUCTIONTYPE,NSERIALNO,DEXECUTIONDATE,CCLIENTBOID,CCLIENTNAME,CISINCODE,CISINSHORTNAME,CFILLER1,CMARKETTYPEDESC,CSETTLEMENTTYPE,CCOUNTERBOID,CCOUNTERDPID,NQUANTITY,NTRANSACTION,NSUBTRANSACTION,CMAKER",
                    Row("OFF MARKET", 501m, new DateTime(2026, 4, 10), "1201234500000001", "ASHA RAO", "INE002A01018", "RELIANCE", "", "NORMAL", "T+1", "1201234500000009", "12012345", 25m, 2m, 1m, "CLERK")));

            // On batch selection, with a batch number and an execution date, the instruction rows
            // fill slot 0, and decimal columns come back as numbers.
            ListContainer vReply = Unpack<ListContainer>(new ReInitializeBatchNoBLL(User()).GetInitBatchDetails(
                new InitializeBatchNoSC { NFIRMNUMBER = 1, ICOPTION = "COMMON", INBATCHNO = "17", IDEXECUTIONDATE = new DateTime(2026, 4, 10) }, FormStatus.OnBatchSelection));

            ReInitializeCommonSC vInstruction = Assert.Single((List<ReInitializeCommonSC>)vReply[0]);
            Assert.Equal(501, vInstruction.NSERIALNO);
            Assert.Equal(25, vInstruction.NQUANTITY);
            LoggedCommand vCall = Sent("sp_commonbatch");
            // The execution date goes out as dd/MM/yyyy text. No upload date is set, so
            // iduploaddate may be sent as null or DBNull, and either passes.
            Assert.Equal("10/04/2026", vCall["idexecutiondate"]);
            Assert.True(vCall["iduploaddate"] == null || vCall["iduploaddate"] == DBNull.Value);
        }

        [Fact]
        public void ABatchFormWithoutBatchNumbersSaysSo()
        {
            OracleStandIn.Reset();
            // A batch-number result set with no rows.
            OracleStandIn.Answer("dpcdsl.pk_initbatch.sp_individualbatch", Table("NBATCHNO"));

            // On load, an empty batch list makes the method throw No Batch Number Found.
            CustomException vError = Assert.Throws<CustomException>(() => new ReInitializeBatchNoBLL(User()).GetInitBatchDetails(
                new InitializeBatchNoSC { NFIRMNUMBER = 1, ICOPTION = "BO UPLOAD" }, FormStatus.OnLoad));

            Assert.Contains("No Batch Number Found", vError.Message);
            // The option is sent unchanged as icoption.
            Assert.Equal("BO UPLOAD", Sent("sp_individualbatch")["icoption"]);
        }
    }
}
