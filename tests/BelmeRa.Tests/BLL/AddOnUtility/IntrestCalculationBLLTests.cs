/*
 * Checks that GetIntrestCalculationDetails sends the interest parameters to sp_intcalcjournal and
 * returns two lists: one holding the ocresult message without its first word, and one
 * IntrestParamSC per journal row.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BLL.AddOnUtility;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.AddOnUtility
{
    public class IntrestCalculationBLLTests
    {
        [Fact]
        public void GetIntrestCalculationDetailsGivesTheInterestVouchersToPost()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_executequeryaddonutils.sp_intcalcjournal",
                Table("CVOUCHERNUMBER,DJVDATE,CACCOUNTCODE,NDEBITAMOUNT,NCREDITAMOUNT,CBRANCHCODE,CDEBITCREDIT,CJVDESCRIPTION,CSTATUS",
                    Row("JV0020", new DateTime(2026, 4, 30), "C001", 45.5m, 0m, "HO", "D", "Interest on debit balance", "OK")))
                .Out("ocresult", "OK 1 voucher");

            ListContainer vReply = Unpack<ListContainer>(new IntrestCalculationBLL(User()).GetIntrestCalculationDetails(new IntrestParamSC
            {
                NFIRMNUMBER = 1, CUACT = "V", CDSTARTDATE = new DateTime(2026, 4, 1), CDENDDATE = new DateTime(2026, 4, 30), CJVDATE = new DateTime(2026, 4, 30),
                CSERIESCODE = "JV", CACCOUNTCODE = "INTINCOME", NINTRESTABOVE = 10, CFINANCIALYEAR = "2026-2027", IsIgnorGst = true, COnlyDisplay = "Y"
            }));

            Assert.Equal("1 voucher", Assert.Single((List<string>)vReply[0]));
            IntrestParamSC vVoucher = Assert.Single((List<IntrestParamSC>)vReply[1]);
            // The decimal column value 45.5 is read into NDEBITAMOUNT and compared as a double.
            Assert.Equal(45.5, vVoucher.NDEBITAMOUNT);
            Assert.Equal("Interest on debit balance", vVoucher.CJVDESCRIPTION);
            LoggedCommand vCall = Sent("sp_intcalcjournal");
            // The bool IsIgnorGst true is sent as the text "Y" for icignoreGST, while COnlyDisplay
            // "Y" passes through as icOnlyDisplay.
            Assert.Equal("Y", vCall["icignoreGST"]);
            Assert.Equal("Y", vCall["icOnlyDisplay"]);
            // CACCOUNTCODE is the value that reaches the icoffset parameter.
            Assert.Equal("INTINCOME", vCall["icoffset"]);
        }
    }
}
