using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Transactions;
using BLL.Reports.Main_Reports.Master;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class PoaAndNomineeRegisterBLLTests
    {
        [Fact]
        public void GetPOAAndNomineeReportsDataNumbersTheNomineesAndJoinsTheirAddress()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("with nomineegr1 as", WideRow("NFIRMNUMBER,CCLIENTBOID,CDPINTERNALREFERENCENO,nnomineeno,CNOMINEENAME,CNOMINEEADDRESS1,CNOMINEEADDRESS2,CNOMINEEADDRESS3,CNOMINEECITY,CNOMINEESTATE,CNOMINEECOUNTRY,CNOMINEEPIN,CMINOR,DMINORDATEOFBIRTH,CNOMINEEMIDDLENAME,CNOMINEELASTNAME,NREGNO,DNOMINEESETUPDATE,CNOMINEEEMAIL,CNOMINEEPHONE,NSHAREPERCENT,CRESIDUALCODE,CRELATIONSHIP,CCLIENTNAME,CDPSTATUSDESCRIPTION,CBRANCHCODE,CFAMILYCODE,cldclientcode,CREMARK,CPOAMINORDATE,CNMGUARDIANNAME,CNMGUARDIANADDRESS1,CNMGUARDIANADDRESS2,CNMGUARDIANADDRESS3,CNMGUARDIANCITY,CNMGUARDIANSTATE,CNMGUARDIANCOUNTRY,CNMGUARDIANPIN,CNMGRRESIDUALCODE,NNMGRSHAREPERCENT,CNMGRRELATION,CNOMINEEPAN,CNOMINEEUID,daccountopeningdate,cClientShName,cClientThName",
                "CCLIENTBOID", "1201234500000001", "CNOMINEENAME", "Meera Rao", "CNOMINEEADDRESS1", "12 Road", "CNOMINEEADDRESS2", " ", "CNOMINEEADDRESS3", "",
                "CNOMINEECITY", "Pune", "CNOMINEEPIN", "411001", "CNOMINEESTATE", "MH", "CNOMINEECOUNTRY", "India", "NSHAREPERCENT", 100,
                "DMINORDATEOFBIRTH", new DateTime(2012, 3, 9), "DNOMINEESETUPDATE", new DateTime(2026, 1, 5), "daccountopeningdate", new DateTime(2020, 4, 1)));

            ListContainer vReply = Unpack<ListContainer>(new PoaAndNomineeRegisterBLL(User()).GetPOAAndNomineeReportsData(
                new PoaAndNomineeRegisterParamSC { NFIRMNUMBER = 1 }, "NOMINEEREGISTER"));

            ReportNomineeRegSC vNominee = Assert.Single((List<ReportNomineeRegSC>)vReply[0]);
            Assert.Equal(1, vNominee.NSERIALNO);
            Assert.Equal("12 Road" + Environment.NewLine + "Pune411001" + Environment.NewLine + "MHIndia", vNominee.CNOMINEEFULLADDRESS);
            Assert.Equal(new DateTime(2012, 3, 9), vNominee.DMINORDATEOFBIRTH);
            Assert.Contains("nomineegr1 as", Assert.Single(OracleStandIn.Log).CommandText);
        }

        [Fact]
        public void GetPOAAndNomineeReportsDataOffersTheClearingMembersOnTheUccRegistersFirstPass()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from tblcdslcmmast,tblcdslcompany", Table("CCMID,CCMNAME", Row("CM01", "Alpha Brokers"), Row("CM02", "Beta Brokers")));

            ListContainer vReply = Unpack<ListContainer>(new PoaAndNomineeRegisterBLL(User()).GetPOAAndNomineeReportsData(
                new PoaAndNomineeRegisterParamSC { NFIRMNUMBER = 1, ISFirst = "Y" }, "CLUCCREGISTER"));

            List<POAClientDetailsSC> vMembers = (List<POAClientDetailsSC>)vReply[0];
            Assert.Equal(new[] { "Alpha Brokers", "Beta Brokers" }, vMembers.ConvertAll(m => m.CCMNAME));
            Assert.Equal("CM01", vMembers[0].CCMID);
            Assert.Contains("tblcdslcompany.nfirmnumber = 1", Sent("from tblcdslcmmast,tblcdslcompany").CommandText);
        }
    }
}
