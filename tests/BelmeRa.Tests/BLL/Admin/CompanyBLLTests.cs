/*
 * Tests four admin BLL classes against scripted database answers: the operator security lookup,
 * the password change, the company master read and the company parameters read. Each test resets
 * OracleStandIn, registers the result sets and out parameters a command gets, calls the BLL, then
 * checks the mapped reply and the parameters the BLL sent. The password test also runs a second
 * BLL to show that the database login itself changed.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BLL.Admin;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Admin
{
    /// <summary>
    /// CheckOperator first looks the operator up in all_users and calls sp_getinternetusers only
    /// when that lookup finds a row; one test covers each outcome.
    /// </summary>
    public class BranchSecuritiesBLLTests
    {
        /// <summary>
        /// This is the full column list of the security result set. WideRow takes it with
        /// name/value pairs, so the test spells out only the columns it checks.
        /// </summary>
        private const string SecurityColumns = "NFIRMNUMBER,COPERATOR,CBRANCHCODE,CCOMPUTERNAME,CMACADDRESS,CDNSSERVERIPADDRESS,CFLOPPYDRIVENO,CVPNLOGIN,CIPCHECK,NPROCESSORSPEED,CNETWORKCARDDESCRIPTION,NLARGEDISKSPACE,NMEMORYSIZE,NOSTYPE,NOSVERSION,NOSBUILD,NDRIVECAPACITY,NLOGICALDRIVECAPACITY,NCDROMPRESENT,CBIOSVERSION,CBIOSVENDOR,DBIOSDATE,CMOTHERBOARDMANUFACTURER,CMAINBOARDNAME,CMAINBOARDVERSION,CMAINBOARDSERIALNO,NSUBHO,NPDOC,NCDSLDIET,CIPADDRESS,CALLOWDPLOGIN,CACCOUNTCODEPREFIX,CFILEEXTENSION,CLOGINCREATEDBY,NPROCESSID,CLDUSERS";

        [Fact]
        public void CheckOperatorGivesAKnownOperatorsBranchLevelsAndLicences()
        {
            OracleStandIn.Reset();
            // The key passed to Answer is part of the command text; one row back means the
            // operator exists.
            OracleStandIn.Answer("from all_users where username", Table("username", Row("CLERK")));
            // Three result sets answer in order: the security details, the branch rows and the fee
            // codes, plus three licence counts as out parameters.
            OracleStandIn.Answer("sp_getinternetusers",
                WideRow(SecurityColumns, "COPERATOR", "CLERK", "CMOTHERBOARDMANUFACTURER", "Contoso Boards", "CLDUSERS", "LD1"),
                Table("CBRANCHCODE,CBRANCHNAME,CALLOWDPLOGIN", Row("HO", "Head Office", "Y")),
                Table("CFEESMAINCODE,CFEESYESNO", Row("F1", "Y"), Row("F2", "N")))
                .Out("ontotallicenses", 10.0).Out("onusedlicenses", 4.0).Out("onballicenses", 6.0);

            // CheckOperator returns the ListContainer directly, without the Unpack step the other
            // BLL calls go through.
            ListContainer vLevels = new BranchSecuritiesBLL(User()).CheckOperator(3, "CLERK", "2026-2027");

            // Items 0 to 2 are the three mapped result sets; items 3 to 5 are ontotallicenses,
            // onusedlicenses and onballicenses, in that order.
            var vDetails = (SecurityDetailsSC)vLevels[0];
            Assert.Equal("CLERK", vDetails.ICOPERATOR);
            // CMOTHERBOARDMANUFACTURER maps to ICMAINBOARDMANUFACTURER, just as COPERATOR maps to
            // ICOPERATOR.
            Assert.Equal("Contoso Boards", vDetails.ICMAINBOARDMANUFACTURER);
            Assert.Equal("Y", Assert.Single((List<BranchSecuritySC>)vLevels[1]).CALLOWDPLOGIN);
            // Both fee rows are kept whatever their CFEESYESNO value, so the count is 2.
            Assert.Equal(2, ((List<FeesCodeSC>)vLevels[2]).Count);
            // The counts keep the double values given and are compared as boxed objects.
            Assert.Equal(new object[] { 10.0, 4.0, 6.0 }, new[] { vLevels[3], vLevels[4], vLevels[5] });
            // The operator name goes to the all_users query as the bind value operatorname.
            Assert.Equal("CLERK", Sent("from all_users")["operatorname"]);
            LoggedCommand vCall = Sent("sp_getinternetusers");
            Assert.Equal(3, vCall["infirmnumber"]);
            Assert.Equal("2026-2027", vCall["icfinancialyear"]);
        }

        [Fact]
        public void CheckOperatorGivesNothingForAnUnknownOperator()
        {
            OracleStandIn.Reset();
            // A table with the username column but no rows stands for an unknown operator.
            OracleStandIn.Answer("from all_users where username", Table("username"));

            Assert.Null(new BranchSecuritiesBLL(User()).CheckOperator(3, "NOBODY", "2026-2027"));
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("sp_getinternetusers"));
        }
    }

    /// <summary>
    /// AddUser registers a login and password, so these tests can check what the database accepts
    /// before and after the change.
    /// </summary>
    public class ChangePasswordBLLTests
    {
        [Fact]
        public void SaveChangePasswordDetailChangesTheLoginPassword()
        {
            OracleStandIn.Reset();
            // User() connects with Login and Password, which the wrong-password test relies on
            // when it registers a different password.
            OracleStandIn.AddUser(Login, Password);
            string vNewPassword;

            // The new password goes in as plain text and comes back through the out parameter in
            // encrypted form.
            string vResult = new ChangePasswordBLL(User()).SaveChangePasswordDetail("new secret", out vNewPassword);

            Assert.Equal("Password Changed Successfully", vResult);
            Assert.Equal("new secret", EncryptionUtility.Decrypt(vNewPassword));
            // The database now takes the new password and refuses the old one.
            Assert.Throws<CustomException>(() => new ActiveOlineUserBLL(User()).GetActiveOlineUsers());
            // A fresh User with the new password has to connect and run sp_ActiveUsers.
            new ActiveOlineUserBLL(User(Login, "new secret")).GetActiveOlineUsers();
            // Only one sp_ActiveUsers command is logged, because the call with the old password
            // fails before it runs.
            Assert.Single(OracleStandIn.Log, c => c.CommandText.EndsWith("sp_ActiveUsers"));
        }

        [Fact]
        public void SaveChangePasswordDetailIsRefusedWithAWrongCurrentPassword()
        {
            OracleStandIn.Reset();
            // The stored password differs from the one User() sends, so the current-password check
            // fails.
            OracleStandIn.AddUser(Login, "another password");
            string vNewPassword;

            CustomException vError = Assert.Throws<CustomException>(() => new ChangePasswordBLL(User()).SaveChangePasswordDetail("new secret", out vNewPassword));

            // The refusal text is read from FaultDetail.Details of the CustomException.
            Assert.Equal("Invalid Username or Password. Please try again.", vError.FaultDetail.Details);
        }
    }

    public class CompanyBLLTests
    {
        [Fact]
        public void GetCompanyMastersGivesTheCompanyItsDpTypesAndFinancialYears()
        {
            OracleStandIn.Reset();
            // sp_companymaster answers three result sets, the company row, the DP types and the
            // financial years, which become reply items 0, 1 and 2.
            OracleStandIn.Answer("sp_companymaster",
                Table("NFIRMNUMBER,NDPID,ccompanyname,CADDRESS1,CADDRESS2,CADDRESS3,cSTATE,cCity,Cpin,Ctelephone,Cfax,cemail,csebinumber,cstregnumber,citpannumber,dstregddate,cwebsite,CCIN,CDPTYPE,pcompanylogo",
                    Row(1, 12345L, "Contoso Securities", "1 Main Road", "", "", "Maharashtra", "Mumbai", "400001", "022-1", "", "dp@contoso.example", "IN-DP-1", "", "ABCDE1234F", null, "contoso.example", "", "CDSL", new byte[] { 1 })),
                Table("CDPTYPEDESCRIPTION,CDPTYPE", Row("Central Depository", "CDSL")),
                Table("NFIRMNUMBER,CFINANCIALYEAR,DstartDate,Denddate", Row(1, "2026-2027", new DateTime(2026, 4, 1), new DateTime(2027, 3, 31))));

            ListContainer vReply = Unpack<ListContainer>(new CompanyBLL(User()).GetCompanyMasters());

            CompanyInfoSC vCompany = Assert.Single((List<CompanyInfoSC>)vReply[0]);
            Assert.Equal("Contoso Securities", vCompany.CCOMPANYNAME);
            // dstregddate was given as null, and DSTREGDDATE stays null instead of taking a
            // default date.
            Assert.Null(vCompany.DSTREGDDATE);
            // DP types become a ComboBoxSource whose value member is the CDPTYPE column.
            Assert.Equal("CDSL", Assert.Single((ComboBoxSource)vReply[1]).CValueMember);
            Assert.Equal(new DateTime(2027, 3, 31), Assert.Single((List<CompanyFinancialYearSC>)vReply[2]).DENDDATE);
            // A single logged call shows all three sets come from one procedure run.
            Assert.Single(OracleStandIn.Log, c => c.CommandText.EndsWith("sp_companymaster"));
        }
    }

    public class CompanyParametersBLLTests
    {
        /// <summary>
        /// This is the column list of the one-row parameter set, used with WideRow so only the
        /// checked columns get values.
        /// </summary>
        private const string ParameterColumns = "NREPORTTOP,CLDCONNECTIONSTRING,CPREPRINTED,CYEARLYAMC,CMERGECOURIERCHARGES,CMANAGEDISINSTWISE,CROUNDOFFBILLAMOUNT,NROUNDOFFOPTION,CBILLONCLOSINGRATE,CONMKTEPAYSAME,CPRINTZERO,NDORMANTDAYS,NPAYMENTDUEDAYS,NADVANCEAMOUNT,CPRINTBRANCHNAME,CPRINTFAMILYNAME,CSHOWLDLEDGERBALANCE,CINTERDPEXECTIME,CINCLUDECDSLCHG,CCHECKPOAINIMPINST,NHIGHVALUE,CCOMBINEALLDPFORRPT,CCOMBINEALLDPFORAC,CINCLUDECDSLINCHARGES,CPRINTPASSWORDINLETTER,CGENERATESLIPBOOKAUTO,CGETMAXSLIPBOOKONLOT,CPROMPTPRINTVOUCHERMSG,COPTFORSETTLEMENTPOCKET,CEXCLUDEAMCMONTH,CINCLUDESPAN,CENCRYPTINSTFILES,CLDFIRMCODE,CDEFAULTFOLDER,CDEFAULTBILLFREQ,CDEFAULTSTATE,CDEFAULTCITY,CDEFAULTEXPUSER,CDIGICERTIFICATE,CDPA5UPDATION,CENABLEUPFRONTINSTCHARGES,CAPPLYLATEPAYINCHARGES,CLATEPAYINTIME,CIGNOREDEFAULTLDFIRM,CLDJVINDIVIDUAL,CAPLCONFPLEDGECHG,CSETAIMANDATORY,CRTAISINADDRESS,CRKCONSTRING,CLYNUXOS,CIGNORECPADDSETTING,CSCANSIGNWITHSETUPAC,CPRINTPHYSHARETRANNO,CMONTHLYAMCFORNEWAC,CSHOWPLEDGEEHOLDING,CUSINGCCMSOFTWARE,CCCMCDSLDATAMERGED,NINSTINWARDCONTROLON,CPRINTRUNDATE,CCHARGEINSTLATEFEES,CCHGPLCLOSURETOPLEDGEE,CENABLEBSDABILLING,CEXCLUDECLOSEDAC,CMultipleRemiSharing,CCHECKDEFAULTDPINLD,CCLIENTEXCHACTIVEINLD,NHTMLPASSWORD,cprinttrnnoinbill,cprintolddosformat,cchargeamc,cgetfacevalue,capplytoallholders,CGETLASTCLRATE,CBILLPOSTDATE,CMULTIPLEDP,CAPPLYBSDAAMCRATE,CCREATEDEPOSITAC,CDISPLAYNILHOLDING,CDISPLAYCRTRAN,CDISPLAYFRESHHOLDING,csplitpoaposting,ccombineinvoice,nserviceaccode,cshortcdsldesc,CINCLUDEZEROINVOICE,NNETWORTHCHECKAMT,NNETWORTHPERCENT,CINVOICEPREFIX,CIGNOREACPREFIX,CINCLUDEALLDPINEXP,cchkldacstatus,COLDEXCELFORMAT,CCRAUTOVOUCHERSERIES,CTRFCRBALONLYCLOSEDAC,CPOSTGSTINLDSEPERATEAC,CDISPAMCDESCINBILLFIRSTPG,csumspecificchgs,cignorebillpostchgs,ccheckpoordematisin,cignorezeroclrate,cignoremultiplepoa,cchkbranchservicestate,cusesmtpforindemail,CGETFACEVALUEFORBILLING,CFTPEXPBOPATH,CFTPEXPINSTPATH,CFTPBORESPPATH,CFTPINSTRESPPATH,callowmultipleaddchgs,ccarrypmtdetailsininst,CAPPLYAMCONHOLDINGVALSLAB,CDEPOSITORYACGROUPCODE,CDEPOSITORYSUBGROUPCODE,CBOIDSUBGROUPCODE,CAPPLYAMCPERIODINDESC,cexclbrchgentinprint,cimpholdingusingdpm4,cupdateholdinginld,cIgnoreHolidys,cIgnoreInactive,cIgnoreNonPOA,ccustomparameter1,ncustomparametre2,CSPLITCOURIERCHARGES,CAPPLYEPBLOCKCHGS,CDISLETTERPOSTRESPONSE,NINCOMEMULTIPLIER,CCHECKDP57DPM4IMPDAILY,CPRINTFEESCODEINHOLDING,CIGNOREHIGHVALUEREVERIFY,CIGNOREDORMANTREVERIFY,CDORMANTCHECKER,CRECHECKER,NACCOUNTCLOSEDINDAYS,NSUBSTANTIALPERCENT,CINCOMEFLAGINLDJV,CBOMODIFYAUTOREINITBATCH,NMOREORLESSPERCENT,CGETFACEVALUEFORUI,CALLOWCBJVENTRYINCLAC,CBLOCKDEMATENTFORFRZAC,CBLOCKREMATENTFORFRZAC,CBLOCKDESTATENTFORFRZAC,CBLOCKRESTATENTFORFRZAC,CAPPCHGFORMULTIPLEFEESCODE,CDEFAULTEXCHID,CAUTOSERIALNOFORDEMAT,CAUTOSERIALNOFORREMAT,CAUTOSERIALNOFORDESTAT,CAUTOSERIALNOFORRESTAT,CAUTOSERIALNOFORPLEDGE,CHELPWITHDETAILS";

        [Fact]
        public void GetCompanyParametersGivesTheParametersAndTheirListsInOrder()
        {
            OracleStandIn.Reset();
            // sp_getparameter answers nine result sets, which become reply items 0 to 8 in the
            // same order.
            OracleStandIn.Answer("sp_getparameter",
                WideRow(ParameterColumns, "NREPORTTOP", 40, "CLDFIRMCODE", "LD01", "NNETWORTHPERCENT", 12.5),
                Table("ccisaaccountcode", Row("CISA1")),
                Table("ccmid,cearlypayinboid,cexchangeid,CCLIENTNAME,CEXCHANGENAME"),
                Table("ccmboid,coptforsettlementpocket,cexchangecode,CCLIENTNAME"),
                Table("cfirmname,cuserfirmcode", Row("Contoso Broking", "CB")),
                Table("cexchshortcode,clastsettlement,cexchangeid"),
                Table("cbillingdescription", Row("Monthly")),
                Table("cexchangeid,cexchshortcode", Row("11", "BSE")),
                Table("cmtfclientcode,cactive", Row("MTF1", "N"), Row("MTF2", "Y")));

            ListContainer vReply = Unpack<ListContainer>(new CompanyParametersBLL(User()).GetCompanyParameters(1));

            var vParameters = (CompanyParametersSC)vReply[0];
            // Mapped properties need not match the column case: NREPORTTOP fills NReportTop and
            // CLDFIRMCODE fills CLdFirmCode.
            Assert.Equal(40, vParameters.NReportTop);
            Assert.Equal("LD01", vParameters.CLdFirmCode);
            Assert.Equal(12.5, vParameters.NNETWORTHPERCENT);
            Assert.Equal("CISA1", Assert.Single((List<cisaSC>)vReply[1]).ccisaaccountcode);
            // The third set has columns but no rows, and its item is null rather than an empty
            // list.
            Assert.Null(vReply[2]);
            Assert.Equal("CB", Assert.Single((List<FirmSC>)vReply[4]).cuserfirmcode);
            // Billing descriptions become a ComboBoxSource with cbillingdescription as the display
            // member.
            Assert.Equal("Monthly", Assert.Single((ComboBoxSource)vReply[6]).DisplayMember);
            // cactive "N" and "Y" become false and true, in row order.
            Assert.Equal(new[] { false, true }, ((List<MTFBoidSC>)vReply[8]).ConvertAll(m => m.cactive));
            // The firm number argument reaches infirmnumber as the int 1.
            Assert.Equal(1, Sent("sp_getparameter")["infirmnumber"]);
        }
    }
}
