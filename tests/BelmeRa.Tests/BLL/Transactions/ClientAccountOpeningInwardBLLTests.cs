/*
 * Tests that the inward client details load builds its reply from one procedure call. The client
 * comes from the output parameters, and the fees and the lookup lists come from its result sets.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class ClientAccountOpeningInwardBLLTests
    {
        [Fact]
        public void GetInwardClientDetailsGivesTheClientTheFeesAndTheListsOfTheInward()
        {
            OracleStandIn.Reset();
            // Five result sets and four outputs. The bank code output has spaces around it.
            OracleStandIn.Answer("dpcdsl.pk_executequerytransactions.sp_getclientinwarddetails",
                    Table("NFEESCODE,CFEESDESCRIPTION,NFIXEDAMOUNT,NMINIMUM,NMAXIMUM,NPERCENTAGE,DFROMDATE,DTODATE",
                        Row(501, "Account opening", 500.0, 0.0, 0.0, 0.0, new DateTime(2026, 4, 1), new DateTime(2027, 3, 31))),
                    Table("CDESC,CCATDESC", Row("Mr", "MR"), Row("Ms", "MS")),
                    Table("CTELDESCRIPTION,CDESC", Row("Mobile", "M")),
                    Table("NFIRMNUMBER"),
                    Table("NOPAMT"))
                .Out("ocresult", "Y").Out("occlientboid", "1201234500000009").Out("occlientname", "Mira Das").Out("ocbacccode", " HDFC01 ");
            var vRequest = new InwardTransactionProcessingSC { NFIRMNUMBER = 1, CDPINTERNALREFERENCENO = "INW-77", CFinancialyear = "2026-2027" };

            ListContainer vReply = Unpack<ListContainer>(new ClientAccountOpeningInwardBLL(User()).GetInwardClientDetails(vRequest));

            var vClient = (InwardTransactionProcessingSC)vReply[0];
            Assert.Equal("1201234500000009", vClient.CCLIENTBOID);
            // CASHBANKDESC is the bank code output with the spaces trimmed away.
            Assert.Equal("HDFC01", vClient.CASHBANKDESC);
            // The second slot of the reply is the ocresult flag.
            Assert.Equal("Y", vReply[1]);
            InwardTransactionFeesSC vFee = Assert.Single((List<InwardTransactionFeesSC>)vReply[2]);
            Assert.Equal(500.0, vFee.NFIXEDAMOUNT);
            // The title combo takes its values from the CCATDESC column.
            Assert.Equal(new[] { "MR", "MS" }, ((ComboBoxSource)vReply[3]).ConvertAll(c => c.CValueMember));
            // The fifth slot is null, while the seventh holds the telephone types, whose value
            // member is the CDESC column.
            Assert.Null(vReply[4]);
            Assert.Equal("M", Assert.Single((ComboBoxSource)vReply[6]).CValueMember);
            Assert.Equal("INW-77", Sent("sp_getclientinwarddetails")["icdpinternalreferenceno"]);
        }
    }
}
