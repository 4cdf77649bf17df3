using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Export;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using BLL;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL
{
    public class ExportBoBLLTests
    {
        /// <summary>
        /// Two history rows, one with status S and one with F, so the spelt-out status of each can
        /// be told apart in the reply.
        /// </summary>
        private static System.Data.DataTable History()
        {
            return Table("CIMPEXPDATE,CIMPEXPTIME,DFILEDATE,CFILEDESCRIPTION,CFILENAME,CUSERNAME,NNOOFRECORDS,CIMPEXPSTATUS",
                Row(new DateTime(2026, 12, 1), "10:15", new DateTime(2026, 12, 1), "BO upload", "BO01.txt", "DPUSER", 12, "S"),
                Row(new DateTime(2026, 12, 2), "11:00", new DateTime(2026, 12, 2), "BO upload", "BO02.txt", "DPUSER", 3, "F"));
        }

        [Fact]
        public void GetExportBoRecordsGivesTheHistoryTheAccountsAndTheirDetails()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getborecords", History(),
                Table("CDPINTERNALREFERENCENO,CCLIENTBOID,CCLIENTNAME,DACCOUNTOPENINGDATE,DUPDATEDON",
                    Row("REF1", "1201234500000001", "Asha Rao", new DateTime(2026, 11, 30), new DateTime(2026, 12, 1))),
                Table("CCAPTION,CCOLUMNVALUE,CCLIENTBOID", Row("PAN", "ABCDE1234F", "1201234500000001")));

            // The reply holds the history in slot 0, the accounts in slot 1 and their values in
            // slot 2; slots 3 and 4 belong to the POA export.
            ListContainer vReply = Unpack<ListContainer>(new ExportBoBLL(User()).GetExportBoRecords(1, ExportType.BoNewAccounts));

            // Status codes S and F are spelt out.
            Assert.Equal(new[] { "SUCCESS", "FAILED" }, ((List<TempExportDetailsSC>)vReply[0]).ConvertAll(h => h.CIMPEXPSTATUS));
            Assert.Equal("Asha Rao", Assert.Single((List<TempBODetailsSC>)vReply[1]).CCLIENTNAME);
            Assert.Equal("ABCDE1234F", Assert.Single((List<TempBODetailsValuesSC>)vReply[2]).CCOLUMNVALUE);
            // For a BO account export, both POA slots stay null.
            Assert.Null(vReply[3]);
            Assert.Null(vReply[4]);
            LoggedCommand vCall = Sent("sp_getborecords");
            // The export type travels as its enum name in Icoption.
            Assert.Equal("BoNewAccounts", vCall["Icoption"]);
            // The value is passed through Convert.ToInt64, so the check holds whatever integer
            // type carries the firm number.
            Assert.Equal(1L, Convert.ToInt64(vCall["Infirmnumber"]));
        }

        [Fact]
        public void GetExportBoRecordsReadsPowersOfAttorneyForThePoaExport()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getborecords", History(),
                Table("CPOAINTERNALREFID,CACCOUNTNAME", Row("POA7", "Contoso Broking")),
                Table("CCAPTION,CCOLUMNVALUE,CMASTERPOAID", Row("Name", "Contoso Broking", "M7")));

            ListContainer vReply = Unpack<ListContainer>(new ExportBoBLL(User()).GetExportBoRecords(1, ExportType.CDSLPOA));

            // For the POA export, the account slot stays null and the sets land crosswise. The
            // third set, with the values, goes to slot 3, and the second set, with the masters,
            // goes to slot 4.
            Assert.Null(vReply[1]);
            Assert.Equal("M7", Assert.Single((List<POADetailsValuesSC>)vReply[3]).CMASTERPOAID);
            Assert.Equal("POA7", Assert.Single((List<MasterPOASC>)vReply[4]).CPOAINTERNALREFID);
            Assert.Equal("CDSLPOA", Sent("sp_getborecords")["Icoption"]);
        }
    }
}
