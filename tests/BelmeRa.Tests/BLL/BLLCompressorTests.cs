using System;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BLL;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL
{
    // How every job hands its reply to the client: as it is to a head-office client, serialized to a
    // branch or cloud-database one, and zipped when it is large.
    public class BLLCompressorTests : IDisposable
    {
        private readonly TempFolder mFolder = TempFolder.AsUploadLocation("belmera-zip-");

        public void Dispose()
        {
            mFolder.Dispose();
        }

        [Fact]
        public void AHeadOfficeClientGetsTheReplyAsItIs()
        {
            UserSC vUser = User();
            vUser.IsCloudDatabase = "N";
            BelmeRa.User.Current = vUser;
            ListContainer vReply = new ListContainer { "rows" };

            ServiceResponse vResponse = BLLCompressor.Serialize(ref vReply);

            Assert.Same(vReply, vResponse.Data);
            Assert.Null(vResponse.DataStream);
        }

        [Fact]
        public void ALargeReplyToACloudClientIsZipped()
        {
            BelmeRa.User.Current = User();
            ListContainer vReply = new ListContainer { new string('x', 1200000) };

            ServiceResponse vResponse = BLLCompressor.Serialize(ref vReply);

            Assert.True(vResponse.IsCompressed);
            Assert.EndsWith(".txt", vResponse.FileName);
            Assert.Equal(1200000, ((string)Unpack<ListContainer>(vResponse)[0]).Length);
        }
    }
}
