using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using Xunit;

namespace BelmeRa.Tests.Model
{
    public class DefaultValueTests
    {
        [Fact]
        public void ShortClientCodeBecomesBoIdAtCompanyDp()
        {
            var vCompany = new CompanySC { NDPID = 33200 };

            string vBOID = DefaultValue.ConvertToBOID("123", vCompany);

            Assert.Equal(16, vBOID.Length);
            Assert.Equal("33200", vBOID.Substring(3, 5));
            Assert.EndsWith("00000123", vBOID);
            Assert.Equal("1203320000000123", DefaultValue.ConvertToBOID(vBOID, vCompany));
        }

        [Fact]
        public void UnsetFirmNumberReadsTheDefault()
        {
            Assert.Equal(DefaultValue.FirmNumber, new MenuSC().NFIRMNUMBER);
            Assert.Equal(7, new MenuSC { NFIRMNUMBER = 7 }.NFIRMNUMBER);
        }
    }
}
