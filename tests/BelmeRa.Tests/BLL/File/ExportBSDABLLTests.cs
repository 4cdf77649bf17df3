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
    public class ExportBSDABLLTests
    {
        public ExportBSDABLLTests()
        {
            OracleStandIn.Reset();
        }

        [Fact]
        public void GetExportBSDAPANDetailsListsTheBSDAAccountsOfTheBOs()
        {
            OracleStandIn.Answer("dpcdsl.pk_executequerymasters.sp_getbsdaclientlist",
                Table("CCLIENTBOID,CCLIENTNAME,DACCOUNTOPENINGDATE,CBSDAACCOUNT,CITPANNUMBER",
                    Row("1201234500000001", "A SHAH", new DateTime(2019, 6, 3), "Y", "ABCPS1234K")));

            // The checks below follow the parameters as they are sent: icbsdaoption carries the
            // third argument, and iddate carries the second.
            ListContainer vReply = Unpack<ListContainer>(new ExportBSDABLL(User()).GetExportBSDAPANDetails(1, "B", "Y", " ", "2023-2024", " "));

            TempBSDASC vRow = Assert.Single((List<TempBSDASC>)vReply[0]);
            Assert.Equal("1201234500000001", vRow.CCLIENTBOID);
            Assert.Equal(new DateTime(2019, 6, 3), vRow.DACCOUNTOPENINGDATE);
            // Option "B" shows the BSDA flag; any other option the PAN.
            Assert.Equal("Y", vRow.CBSDAPANDETAILS);
            LoggedCommand vCall = Sent("sp_getbsdaclientlist");
            Assert.Equal("Y", vCall["icbsdaoption"]);
            Assert.Equal("B", vCall["iddate"]);
        }

        // A list the database answers empty is reported, not handed back empty.
        [Fact]
        public void GetExportBSDAPANDetailsReportsNoDataWhenNoBOIsFound()
        {
            OracleStandIn.Answer("dpcdsl.pk_executequerymasters.sp_getnachexportlist",
                Table("CNACHID,CCLIENTID,DENTRYDATE,CNACH,NLEDGERAMT,CLDCLIENTCODE,CCOMPANYNACHID"));

            CustomException vError = Assert.Throws<CustomException>(() =>
                new ExportBSDABLL(User()).GetExportBSDAPANDetails(1, "Nach", "N", "31/03/2024", "2023-2024", "NACH01"));

            Assert.Contains("No Data Found", vError.Message);
            // The last argument reaches the NACH procedure as icCompanyNachid. Checking it after
            // the throw shows the call was made before the empty result was reported.
            Assert.Equal("NACH01", Sent("sp_getnachexportlist")["icCompanyNachid"]);
        }
    }
}
