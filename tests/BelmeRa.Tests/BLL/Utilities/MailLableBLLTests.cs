/*
 * Tests MailLableBLL.GetClientData, which runs two inline SQL queries. One reads the clients'
 * addresses and one reads the label sheet layout. The layout comes back in slot 0 and one label
 * per client in slot 1.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Utilities;
using BLL.Utilities;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Utilities
{
    public class MailLableBLLTests
    {
        [Fact]
        public void GetClientDataGivesTheSheetLayoutAndOneLabelAClient()
        {
            OracleStandIn.Reset();
            // City and state end with a space, and the label text keeps that space, as the
            // expected strings show.
            OracleStandIn.Answer("From TBLCDSLCLMAST, TBLCDSLCLDETAILS, tblcdslbrmast",
                Table("CCLIENTBOID,CCLIENTNAME,CCLIENTADDRESS1,CCLIENTADDRESS2,CCLIENTADDRESS3,CCLIENTCITY,CCLIENTSTATE,CCLIENTCOUNTRY,CCLIENTPINCODE,CCLIENTTELEPHONENO,CCLIENTFAXNO,CEMAILADDRESS,CBRANCHNAME",
                    Row("1201234500000001", "ASHA RAO", "12 Hill Road", "", "", "PUNE ", "MAHARASHTRA ", "INDIA", "411001", "020-5550101", "", "asha@contoso.example", "Pune")));
            // Layout numbers are decimals; rows and width are read back as 8 and 99.
            OracleStandIn.Answer("From TBLCDSLADDLPARAM",
                Table("NFIRMNUMBER,CPRINTBOID,NLABELROWS,NLABELCOLS,NLABELHEIGHT,NLABELWIDTH,NROWMARGIN,NCOLMARGIN", Row(1m, "Y", 8m, 2m, 35m, 99m, 2m, 3m)));

            ListContainer vReply = Unpack<ListContainer>(new MailLableBLL(User()).GetClientData(new MailingLabelsParamSC
            {
                NFIRMNUMBER = 1, DFROMDATE = new DateTime(2026, 4, 1), DTODATE = new DateTime(2026, 4, 30), CBRANCHCODE = "PUNE"
            }));

            MeasurementSC vSheet = Assert.Single((List<MeasurementSC>)vReply[0]);
            Assert.Equal(8, vSheet.NLABELROWS);
            Assert.Equal(99, vSheet.NLABELWIDTH);
            MailingLabelsSC vLabel = Assert.Single((List<MailingLabelsSC>)vReply[1]);
            // City and pin are joined with "Pin.", state and country with a comma, and the
            // telephone gets a "Tel. Phone :" prefix.
            Assert.Equal("PUNE Pin. 411001", vLabel.CCLIENTCITYPIN);
            Assert.Equal("MAHARASHTRA , INDIA", vLabel.CCLIENTSTATECOUNTRY);
            Assert.Equal("Tel. Phone : 020-5550101", vLabel.CCLIENTTELEPHONENO);
            // The branch filter is written into the SQL text as a quoted literal, not bound as a
            // parameter.
            Assert.Contains("TBLCDSLCLMAST.Cbranchcode = 'PUNE'", Sent("tblcdslbrmast").CommandText);
        }
    }
}
