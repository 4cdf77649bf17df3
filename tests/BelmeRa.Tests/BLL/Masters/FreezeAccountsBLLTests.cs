/*
 * Tests that FreezeAccountsBLL reads a client's freeze records and five lookup lists from one
 * procedure. The cursors come in this order: freezes, reasons, freeze-for, activation types,
 * sub-options, initiators. The BLL packs them into the reply in that same order. The freeze row
 * has no activation or receipt date, which shows how the BLL fills missing dates.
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
    public class FreezeAccountsBLLTests
    {
        [Fact]
        public void GetFreezeAccountsDetailsFillsMissingDatesFromTheInitiationAndTypesTheRemarks()
        {
            OracleStandIn.Reset();
            // Only DFREEZEINITDATE is set among the dates. The unfreeze remarks read "Initiated by
            // BO".
            OracleStandIn.Answer("dpcdsl.pk_executequerytransactions.sp_getclientfreezed",
                Table("NFIRMNUMBER,CCLIENTBOID,CFREEZEREASON,CFREEZEDFOR,CFREEZEACTIVATIONTYPE,CFREEZESUBOPTION,CFREEZEINITIATEDBY,CFREEZEINITIATEDBYCODE,CREMARKS,COPERATOR,CFREEZEREASONCODE,CFREEZEDFORCODE,CFREEZEACTTYPE,CFREEZESUBOPTIONCODE,CFREEZEINTREFNO,CCLIENTNAME,DFREEZEINITDATE,DFREEZEACTDATE,DDATEOFRECEIPT,CSTATUSFLAG,CUNFREEZREMARKS,NFREEZEID",
                    Row(1, "1201234500000001", "Court order", "Debits", "Immediate", "Account", "Regulator", "3", "", "DPUSER", "2", "D", "1", "1", "REF9", "Asha Rao", new DateTime(2026, 3, 1), null, null, "U", "Initiated by BO", 14)),
                Table("CFREEZEREASON,CFREEZEREASONCODE", Row("Court order", "2")),
                Table("CFREEZEDFOR,CFREEZEDFORCODE", Row("Debits", "D")),
                Table("CFREEZEACTIVATIONTYPE,CFREEZEACTIVATIONTYPECODE", Row("Immediate", "1")),
                Table("CFREEZESUBOPTION,CFREEZESUBOPTIONCODE", Row("Account", "1")),
                Table("CFREEZEINITIATEDBY,CFREEZEINITIATEDBYCODE", Row("Regulator", "3")));

            ListContainer vReply = Unpack<ListContainer>(new FreezeAccountsBLL(User())
                .GetFreezeAccountsDetails(new FreezeAccountsSC { NFIRMNUMBER = 1, CCLIENTBOID = "1201234500000001" }));

            FreezeAccountsSC vFreeze = Assert.Single((List<FreezeAccountsSC>)vReply[0]);
            // The missing receipt date is taken from the initiation date.
            Assert.Equal(new DateTime(2026, 3, 1), vFreeze.DDATEOFRECEIPT);
            // The unfreeze date also comes from the initiation date, since the row has no
            // activation date.
            Assert.Equal(new DateTime(2026, 3, 1), vFreeze.DUNFREEZEDATE);
            // The remarks "Initiated by BO" give the remarks type "BO".
            Assert.Equal("BO", vFreeze.CUNFREEZEREMARKSTYPE);
            Assert.Equal(14, vFreeze.NFREEZEID);
            // Each lookup cursor becomes a ComboBoxSource whose display member is the description.
            // Slot 1 holds the reasons and slot 5 the initiators.
            Assert.Equal("Court order", Assert.Single((ComboBoxSource)vReply[1]).DisplayMember);
            Assert.Equal("Regulator", Assert.Single((ComboBoxSource)vReply[5]).DisplayMember);
            Assert.Equal("1201234500000001", Sent("sp_getclientfreezed")["icclientboid"]);
        }
    }
}
