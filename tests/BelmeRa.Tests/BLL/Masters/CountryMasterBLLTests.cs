/*
 * Checks that CountryMasterBLL.GetCountryMasater reads countries through the shared help procedure
 * dpcdsl.pk_help.sp_gethelp. The help option names the list, and the countries are returned in the
 * order read.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters.View;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class CountryMasterBLLTests
    {
        [Fact]
        public void GetCountryMasaterListsTheCountriesThroughTheHelpList()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("dpcdsl.pk_help.sp_gethelp", Table("ccountrycode,ccountryname,CISDCODE", Row("IN", "India", "91"), Row("NP", "Nepal", "977")));

            // The user is given both to the constructor and to the method.
            ListContainer vReply = Unpack<ListContainer>(new CountryMasterBLL(User()).GetCountryMasater(1, User()));

            var vCountries = (List<CountryMasterSC>)vReply[0];
            Assert.Equal(new[] { "India", "Nepal" }, vCountries.ConvertAll(c => c.CCOUNTRYNAME));
            Assert.Equal("977", vCountries[1].CISDCODE);
            LoggedCommand vCall = Sent("sp_gethelp");
            // The help option string tells the shared procedure which list to return.
            Assert.Equal("CountryMaster", vCall["ichelpoption"]);
            // The firm number goes out as an int, since Assert.Equal compares it with the int 1
            // without conversion.
            Assert.Equal(1, vCall["infirmnumber"]);
        }
    }
}
