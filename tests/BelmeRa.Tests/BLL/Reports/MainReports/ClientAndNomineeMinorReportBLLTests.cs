/*
 * Checks that one method serves two reports: WindowType.ClientMinor runs the minor-client
 * procedure and WindowType.None runs the nominee-minor one. Each result is mapped onto
 * ClientAndNomineeMinorReportSC.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class ClientAndNomineeMinorReportBLLTests
    {
        /// <summary>
        /// Columns that both procedures return; each answer adds its own status and birth-date
        /// columns after them.
        /// </summary>
        private const string Columns = "CClientBOID,CClientName,CMINOR,MAJORDOB,cbranchcode,CFAMILYCODE,CLDCLIENTCODE,YEARS,MNTHS,DAYS";

        [Fact]
        public void GetClientAndNomineeMinorListsMinorClientsOrMinorNomineesByWindow()
        {
            DateTime vBirth = new DateTime(2010, 5, 1);
            OracleStandIn.Reset();
            // The minor-client answer names its status CSTATUS and its birth date DDATEOFBIRTH,
            // while the nominee answer uses CNOMINEESTATUS and DMINORDATEOFBIRTH. Both are
            // expected to land in CSTATUS and DMINORDATEOFBIRTH.
            OracleStandIn.Answer("dpcdsl.pk_data.sp_getdataforminorclient", Table(Columns + ",CSTATUS,DDATEOFBIRTH",
                Row("1201234500000001", "Ravi Kumar", "Y", vBirth.AddYears(18), "B01", "F01", "LD1", 16, 7, 17, "Active", vBirth)));
            OracleStandIn.Answer("dpcdsl.pk_data.sp_getdatafornomineeminor", Table(Columns + ",CNOMINEESTATUS,DMINORDATEOFBIRTH",
                Row("1201234500000002", "Meera Shah", "Y", vBirth.AddYears(18), "B01", "F02", "LD2", 16, 7, 17, "Nominee minor", vBirth)));
            var vBLL = new ClientAndNomineeMinorReportBLL(User());

            ListContainer vClients = Unpack<ListContainer>(vBLL.GetClientAndNomineeMinor(new ClientAndNomineeMinorReportSC { NFIRMNUMBER = 1, VWindowType = WindowType.ClientMinor, CISMINOR = "Y" }));
            ListContainer vNominees = Unpack<ListContainer>(vBLL.GetClientAndNomineeMinor(new ClientAndNomineeMinorReportSC { NFIRMNUMBER = 1, VWindowType = WindowType.None }));

            ClientAndNomineeMinorReportSC vClient = Assert.Single((List<ClientAndNomineeMinorReportSC>)vClients[0]);
            Assert.Equal("Active", vClient.CSTATUS);
            Assert.Equal(vBirth, vClient.DMINORDATEOFBIRTH);
            Assert.Equal(16, vClient.YEARS);
            Assert.Equal("Nominee minor", Assert.Single((List<ClientAndNomineeMinorReportSC>)vNominees[0]).CSTATUS);
            Assert.Equal("Y", Sent("sp_getdataforminorclient")["icisminor"]);
            // The firm number is expected as a long: Assert.Equal compares the boxed values, so an
            // int 1 would not equal 1L.
            Assert.Equal(1L, Sent("sp_getdatafornomineeminor")["infirmnumber"]);
        }
    }
}
