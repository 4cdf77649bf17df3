using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Export;
using BLL.File;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    public class ExportCommonFileUploadBLLTests
    {
        [Fact]
        public void ExportCommonFileRecordsReturnsTheExportFilesAndTheRecentExports()
        {
            OracleStandIn.Reset();
            GrantDba();
            OracleStandIn.Answer("dpcdsl.Pk_exportcdsldata.spexportcdsldatawpf",
                Table("NFIRMNUMBER,CFILEDESCRIPTION,CFILENAME,CFILETYPE,CFILEDIR,CUSERNAME,CIMPEXPDATE,CIMPEXPTIME,NNOOFRECORDS,COPTION,CIMPEXPSTATUS,CFILECODE,DFILEDATE,DFILEDATEFROM,CFILETIME",
                    Row(1, "Common file", "08DP0401.001", "E", " ", "DPUSER", "01/04/2024", "10:15", 3, "A", "S", "CMNF", new DateTime(2024, 4, 1), new DateTime(2024, 4, 1), "10:15")))
                .Out("ocresult", "OK 3 instructions exported").Out("OexportFile", "08DP0401.001").Out("Ocexplogfile", "08DP0401.LOG");
            var vParam = new CommonFileUploadSC { NFIRMNUMBER = 1, NDPID = 12345, CEASYEXPORT = "N", nonmarket = 1, noffmarket = 1, OFMICTRANDATE = new DateTime(2024, 4, 1) };

            ListContainer vReply = Unpack<ListContainer>(new ExportCommonFileUploadBLL(User()).ExportCommonFileRecords(vParam));

            // The OK prefix and the space after it are stripped from ocresult. The file and log
            // names are returned exactly as the procedure set them.
            Assert.Equal("3 instructions exported", vReply[0]);
            Assert.Equal("08DP0401.001", vReply[1]);
            Assert.Equal("08DP0401.LOG", vReply[2]);
            CommonFileRecentExportSC vRecent = Assert.Single((List<CommonFileRecentExportSC>)vReply[3]);
            Assert.Equal(3, vRecent.NNOOFRECORDS);
            LoggedCommand vCall = Sent("spexportcdsldatawpf");
            // The on-market flag of 1 is sent as a long in Inonmarket, and the off-market trade
            // date goes as dd/MM/yyyy text in idoffexpdate.
            Assert.Equal(1L, vCall["Inonmarket"]);
            Assert.Equal("01/04/2024", vCall["idoffexpdate"]);
            // A kind of instruction not chosen goes without a date.
            Assert.Equal(DBNull.Value, vCall["idinstexpdate"]);
        }
    }
}
