/*
 * Checks that MenuSC reports DefaultValue.FirmNumber until NFIRMNUMBER is set, and the set value
 * afterwards.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using Xunit;

namespace BelmeRa.Tests.Model
{
    public class MenuSCTests
    {
        [Fact]
        public void UnsetFirmNumberReadsTheDefault()
        {
            Assert.Equal(DefaultValue.FirmNumber, new MenuSC().NFIRMNUMBER);
            Assert.Equal(7, new MenuSC { NFIRMNUMBER = 7 }.NFIRMNUMBER);
        }
    }
}
