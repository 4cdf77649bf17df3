/*
 * Checks BussinessLogic.GetSignatureList, which calls sp_getsignature and packs holder details,
 * the client's signature, the POA signatures and a slip image into a ListContainer. Stored PNG
 * images come back as JPEG, and an empty slip table leaves its slot null.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BelmeRa.Model;
using BLL;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL
{
    public class BussinessLogicTests
    {
        /// <summary>
        /// A tiny 4 by 2 PNG with one coloured pixel, so a JPEG in the reply shows the BLL
        /// converted it.
        /// </summary>
        private static byte[] PngImage()
        {
            using (Bitmap vImage = new Bitmap(4, 2))
            using (MemoryStream vStream = new MemoryStream())
            {
                vImage.SetPixel(1, 1, Color.Navy);
                vImage.Save(vStream, ImageFormat.Png);
                return vStream.ToArray();
            }
        }

        /// <summary>
        /// Tests for the two-byte JPEG start marker FF D8; a null or too-short array does not count
        /// as JPEG.
        /// </summary>
        private static bool IsJpeg(byte[] vBytes)
        {
            return vBytes != null && vBytes.Length > 2 && vBytes[0] == 0xFF && vBytes[1] == 0xD8;
        }

        [Fact]
        public void GetSignatureListSendsTheHolderDetailsAndTheSignaturesAsJpeg()
        {
            OracleStandIn.Reset();
            // Four result sets: holder details, the client signature, the POA rows with their
            // images, and an empty slip-image table.
            OracleStandIn.Answer("sp_getsignature",
                Table("CCLIENTNAME,CSECONDHOLDER,CTHIRDHOLDER,CBRANCHCODE,CBRANCHNAME,CFAMILYCODE,CFAMILYNAME",
                    Row("Asha Rao", "Ravi Rao", "", "HO", "Head Office", "F01", "Rao Family")),
                Table("PSCANNEDIMAGE", Row(PngImage())),
                Table("CCLIENTBOID,NHOLDER,CPOAID,CMASTERPOAID,CACCOUNTNAME,PSCANNEDIMAGE",
                    Row("1201234500000001", 1, "P1", "M1", "Asha Rao", PngImage())),
                Table("PSCANNEDIMAGE"));

            ListContainer vReply = Unpack<ListContainer>(BussinessLogic.GetSignatureList(1, "1201234500000001", User(), "000123", "B"));

            var vHolder = (ClientDetailsSC)vReply[0];
            Assert.Equal("Asha Rao", vHolder.CCLIENTNAME);
            Assert.Equal("Rao Family", vHolder.CFAMILYNAME);
            Assert.True(IsJpeg((byte[])vReply[1]));
            POASignatureSC vPoa = Assert.Single((List<POASignatureSC>)vReply[2]);
            Assert.Equal("M1", vPoa.CMASTERPOAID);
            Assert.True(IsJpeg(vPoa.PSCANNEDIMAGE));
            // No slip image: the fourth item stays empty.
            Assert.Null(vReply[3]);

            LoggedCommand vCall = Sent("sp_getsignature");
            Assert.Equal("1201234500000001", vCall["icclientboid"]);
            Assert.Equal("000123", vCall["icslipno"]);
            Assert.Equal("B", vCall["icsignflag"]);
            Assert.Equal(Login, vCall["icuser"]);
        }
    }
}
