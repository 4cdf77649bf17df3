/*
 * Tests GetFreezeClientISINDetails for one account, chosen by BO id and internal reference number.
 * The procedure returns eight cursors. The BLL leaves slot 0 of the reply null, maps the ISIN
 * freeze rows into slot 1 and the five lookups into slots 2 to 6 as combo sources, and puts the
 * holdings rows in slot 7.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class FreezeClientISINBLLTests
    {
        [Fact]
        public void GetFreezeClientISINDetailsForOneAccountSkipsTheFreezeListAndGivesItsIsinsAndHoldings()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequerytransactions.sp_getclientisinfreezed",
                Table("CCLIENTBOID", Row("not read for one account")),
                Table("NFIRMNUMBER,CISINCODE,NQUANTITY,CISINSHORTNAME,DUNFREEZEDATE,DFREEZEINITDATE,DDATEOFRECEIPT",
                    Row(1, "INE002A01018", 150.0, "RELIANCE EQ", null, new DateTime(2026, 5, 2), new DateTime(2026, 5, 1))),
                Table("CFREEZEREASON,NFREEZEREASONCODE", Row("Court order", "2")),
                Table("CFREEZEDFOR,CFREEZEDFORCODE", Row("Debits", "D")),
                Table("CFREEZEACTIVATIONTYPE,NFREEZEACTIVATIONTYPECODE", Row("Immediate", "1")),
                Table("CFREEZESUBOPTION,NFREEZESUBOPTIONCODE", Row("ISIN", "2")),
                Table("CFREEZEINITIATEDBY,NFREEZEINITIATEDBYCODE", Row("Regulator", "3")),
                Table("CISINCODE,CISINSHORTNAME,NHOLDINGQTY,NCLOSINGRATE,NVALUE,CISINSTATUSDESC,CISINSUSPENSIONDESCRIPTION,CISINSTATUS,CISINSUSPENSIONFLAG",
                    Row("INE002A01018", "RELIANCE EQ", 150.0, 1400.0, 210000.0, "Active", "", "A", "N")));

            ListContainer vReply = Unpack<ListContainer>(new FreezeClientISINBLL(User())
                .GetFreezeClientISINDetails(new FreezeClientISINSC { NFIRMNUMBER = 1, CCLIENTBOID = "1201234500000001", CFREEZEINTREFNO = "REF9" }));

            Assert.Null(vReply[0]);
            FreezeClientISINDetailsSC vIsin = Assert.Single((List<FreezeClientISINDetailsSC>)vReply[1]);
            Assert.Equal(150.0, vIsin.NQUANTITY);
            // DFREEZEDATE comes from DFREEZEINITDATE, not from the receipt date one day earlier.
            Assert.Equal(new DateTime(2026, 5, 2), vIsin.DFREEZEDATE);
            // A null unfreeze date stays null.
            Assert.Null(vIsin.DUNFREEZEDATE);
            Assert.Equal("ISIN", Assert.Single((ComboBoxSource)vReply[5]).DisplayMember);
            // The holdings cursor is the eighth, so its value column lands in slot 7.
            Assert.Equal(210000.0, Assert.Single((List<FreezeClientBoHoldingDetailsSC>)vReply[7]).NVALUE);
            LoggedCommand vCall = Sent("sp_getclientisinfreezed");
            Assert.Equal("1201234500000001", vCall["icclientboid"]);
            // The internal reference goes out under the capitalised name ICINTERNALREFNO, unlike
            // the lower-case icclientboid.
            Assert.Equal("REF9", vCall["ICINTERNALREFNO"]);
        }
    }
}
