using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Transactions;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class AccountClosingTransferBLLTests
    {
        /// <summary>
        /// Account result-set columns; the last column is the transaction number used to choose
        /// among rows.
        /// </summary>
        private const string AccountColumns = "NFIRMNUMBER,CCLIENTBOID,CCLIENTNAME,CBRANCHCODE,CBRANCHNAME,CFAMILYNAME,CCLIENTSTATUS,CFREEZACCOUNT,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTPINCODE,CPCLIENTADDRESS1,CPCLIENTADDRESS2,CPCLIENTADDRESS3,CPCLIENTCITY,CPCLIENTSTATE,CPCLIENTCOUNTRY,CPCLIENTPINCODE,CFAMILYCODE,CLDCLIENTCODE,CSTATUSFLAG,CDPSTATUSDESCRIPTION,ntransactionno";

        /// <summary>
        /// Every account row has the same BO id and differs only in transaction number and name.
        /// This lets a test see which row was chosen.
        /// </summary>
        private static object[] Account(int vTranNo, string vName)
        {
            return Row(1, "1201090000000011", vName, "PUN", "Pune", "Rao", "A", "N", "1 Main Road", "", "", "Pune", "Maharashtra", "India", "411001", "", "", "", "", "", "", "", "RAO", "AR01", "A", "Active", vTranNo);
        }

        [Fact]
        public void GetAccountClosingTransferDetailsForAnUpdateMergesTheStoredClosureRequest()
        {
            OracleStandIn.Reset();
            // The five tables come back in order from one call: accounts, ledger details,
            // holdings, closure request and ISIN lines.
            OracleStandIn.Answer("sp_getbodetails",
                Table(AccountColumns, Account(1, "Asha Rao"), Account(2, "Asha Rao (second request)")),
                Table("NLEDGERBALANCE,DLASTBILLDATE,DLASTTRANDATE,CTRFFROMPOOL", Row(-250.5, new DateTime(2026, 6, 30), new DateTime(2026, 6, 12), "N")),
                Table("CISINCODE,CISINSHORTNAME,NHOLDINGQTY,NCLOSINGRATE,NVALUE,CISINSTATUSDESC,CISINSUSPENSIONDESCRIPTION,CISINSTATUS,CISINSUSPENSIONFLAG,NHOLDINGTYPE,CHOLDINGTYPEDESCRIPTION",
                    Row("INE000A01011", "CONTOSO LTD", 150.0, 512.35, 76852.5, "Active", "", "A", "N", 1, "Free")),
                Table("NINITIATEDBYDP,CCLOSUREREASONCODE,DREQUESTEDCLOSUREDATE,DCLOSUREAPPROVALDATE,CCLOSURETYPE,CCLOSUREBALANCE,CREMARKS,CTRANSFERTYPE,NSERIALNO,CMAKER,CMACHINEIP,CREFNO,cclosuretypedesc,ddateofreceipt,dnoticedate,ntransactionno",
                    Row(1, "02", new DateTime(2026, 7, 1), null, "T", "B", "Moving abroad", "OF", 55L, "MAKER1", "", "REF-9", "Transfer", new DateTime(2026, 6, 28), null, 2)),
                Table("CISINCODE,CISINSHORTNAME,NQUANTITY,DDATEOFISSUE,DEXECUTIONDATE,CCLIENTBOID,CCLIENTNAME,NSERIALNO,CEXCHANGEID,CBRANCHCODE,CMARKETTYPE,NINSTMODE,CINSTMODEDESC,CMAKER",
                    Row("INE000A01011", "CONTOSO LTD", 150.0, new DateTime(2026, 7, 1), new DateTime(2026, 7, 2), "1201090000000099", "Ravi Rao", 56L, "12", "PUN", "OF", 1, "Manual", "MAKER1")));
            // With the ledger balance setting answered "N", the BLL must not issue a further
            // balance query.
            OracleStandIn.Answer("select CSHOWLDLEDGERBALANCE from TBLCDSLPARAMETER", Table("CSHOWLDLEDGERBALANCE", Row("N")));
            // NTRANNO 2 should pick the second account row. UACT "U" marks the update path that
            // merges the stored closure request.
            var vParam = new AcClsTranfOnetoOneParam { NFIRMNUMBER = 1, CCLIENTBOID = "1201090000000011", NTRANNO = 2, CFINANCIALYEAR = "2026-2027", UACT = "U", ICOPTION = "C" };

            ListContainer vReply = Unpack<ListContainer>(new AccountClosingTransferBLL(User()).GetAccountClosingTransferDetails(vParam));

            var vAccount = (AccClsTransferOneToOneSC)vReply[0];
            // The row of the requested transaction number is taken, with the ledger details and
            // the stored closure request on it.
            Assert.Equal("Asha Rao (second request)", vAccount.CCLIENTNAME);
            // The ledger balance of -250.5 keeps its sign when copied to NCDSLLEDGERBAL.
            Assert.Equal(-250.5, vAccount.NCDSLLEDGERBAL);
            Assert.Equal("Moving abroad", vAccount.CREMARKS);
            Assert.Equal("OF", vAccount.CMARKETTYPE);
            Assert.Equal(55L, vAccount.NSERIALNO);
            Assert.Equal(150.0, Assert.Single((List<InstructionBOHoldingSC>)vReply[1]).NHOLDINGQTY);
            Assert.Equal("Ravi Rao", Assert.Single((List<AcClsISINDetails>)vReply[2]).CCLIENTNAME);
            LoggedCommand vCall = Sent("sp_getbodetails");
            Assert.Equal("U", vCall["icuat"]);
            // The transaction number is bound as a short, so the check compares against (short)2.
            Assert.Equal((short)2, vCall["intranno"]);
            // Without the ledger balance setting no LD balance is asked for after the setting.
            Assert.Equal(2, OracleStandIn.Log.Count);
        }

        [Fact]
        public void GettransfertoBoNameRefusesAClosedTargetAccount()
        {
            OracleStandIn.Reset();
            // Status "C" on the target account is the case that must be refused.
            OracleStandIn.Answer("sp_gettransfertoboname", Table("CCLIENTNAME,CCLIENTSTATUS", Row("Ravi Rao", "C")));

            CustomException vError = Assert.Throws<CustomException>(() => new AccountClosingTransferBLL(User()).GettransfertoBoName(1, "1201090000000099"));

            // The refusal is a CustomException whose message says the client is closed.
            Assert.Equal("Client is Closed", vError.Message);
            Assert.Equal("1201090000000099", Sent("sp_gettransfertoboname")["icclientboid"]);
        }
    }
}
