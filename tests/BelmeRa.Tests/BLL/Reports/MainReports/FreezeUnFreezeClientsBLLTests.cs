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
    public class FreezeUnFreezeClientsBLLTests
    {
        [Fact]
        public void GetClientFreezeUnFreezeDataListsTheFreezesInitiatedInThePeriod()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("t.cfreezeintrefno",
                Table("NFIRMNUMBER,CClientBOID,CLDCLIENTCODE,CBRANCHCODE,CBRANCHNAME,CFREEZEINTREFNO,NFREEZEID,NFREEZEACTTYPE,NFREEZESUBOPTION,NFREEZEREASONCODE,CFREEZEACTIVATIONTYPE,CFREEZESUBOPTION,DFREEZEINITDATE,DFREEZEACTDATE,CFREEZEREASON,NFREEZEINITIATEDBY,CFREEZEINITIATEDBY,CSTATUS,DUNFREEZEDATE",
                    Row(1, "1201234500000001", "LD1", "B01", "Pune", "FRZ-7", 7, 1, 2, 3, "Immediate", "Debit", new DateTime(2026, 11, 2), new DateTime(2026, 11, 2), "Court order", 1, "DP", "Frozen", null),
                    Row(1, "1201234500000002", "LD2", "B01", "Pune", "FRZ-8", 8, 1, 1, 4, "Immediate", "Both", new DateTime(2026, 11, 5), new DateTime(2026, 11, 6), "Client request", 2, "BO", "Unfrozen", new DateTime(2026, 11, 20))));

            ListContainer vReply = Unpack<ListContainer>(new FreezeUnFreezeClientsBLL(User()).GetClientFreezeUnFreezeData(
                new FreezeUnFreezeClientsSC { NFIRMNUMBER = 1, CBRANCHCODE = "B01", DFROMDATE = new DateTime(2026, 11, 1), DTODATE = new DateTime(2026, 11, 30) }));

            List<FreezeUnFreezeClientsSC> vFreezes = (List<FreezeUnFreezeClientsSC>)vReply[0];
            Assert.Equal(new[] { "FRZ-7", "FRZ-8" }, vFreezes.ConvertAll(f => f.CFREEZEINTREFNO));
            Assert.Null(vFreezes[0].DUNFREEZEDATE);
            Assert.Equal(new DateTime(2026, 11, 20), vFreezes[1].DUNFREEZEDATE);
            string vSql = Sent("t.cfreezeintrefno").CommandText;
            Assert.Contains("TBLCDSLCLMAST.cBranchcode = 'B01'", vSql);
            Assert.Contains("t.dfreezeinitdate>= to_date('01/11/2026'", vSql);
        }
    }
}
