/*
 * Checks ClientModifyBLL.SaveClientModify. Before it calls sp_clientbomodify, the method writes
 * the text of iCImportFileName1 to a file in the upload folder. It also writes each entry of
 * ModifyBOSingnatureImages as an image file. It then sends the file name and the flattened fields
 * of the nested sections as parameters, and returns the procedure's ocresult text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ClientModifyBLLTests
    {
        [Fact]
        public void SaveClientModifyWritesTheFilesAndSignaturesAndSendsTheModification()
        {
            // UploadFolder gives the written files a folder of their own and is disposed when the
            // using block ends.
            using (UploadFolder vUpload = new UploadFolder())
            {
                OracleStandIn.Reset();
                // ocresult is set so the method's return value can be compared with it.
                OracleStandIn.Answer("sp_clientbomodify").Out("ocresult", "Client modified");
                // Only the receipt date, first name, PAN and the two uploads carry data. The
                // assertions follow each of these values to its parameter.
                var vParam = new ClientParamSC
                {
                    ClientBaseSC = new ClientBaseSC { CCLIENTBOID = "1201090000000011", DRECEIPTDATE = new DateTime(2026, 7, 1, 10, 30, 0), CCLIENTFIRSTNAME = "Asha" },
                    ModifySecondHolderSC = new SecondThirdHolderSC(), ModifyThirdHolderSC = new SecondThirdHolderSC(),
                    ModifyBankDetails = new ClientBaseSC(), ModifyOtherDetails = new ClientBaseSC { CITPANNUMBER = "ABCDE1234F" }, ModifyPermanentSC = new BackOfficeThirdSC(),
                    BackOfficeSecondSC = new BackOfficeSecondSC(), MinorDetailSC = new MinorSC(), BOPOAHolderSC = new BOPOAHolderSC(),
                    NomineeSC = new NomineeSC(), NomineeSC2 = new NomineeSC2(), NomineeSC3 = new NomineeSC3(), PMSDetailsSC = new PMSDetailsSC(),
                    ModifyBOSignatureSC = new BelmeRa.Model.Masters.ClientModify.BOSignatureSC(), ModifyUCCHolderSC = new UCCSC(),
                    iCImportFileName1 = "AS1,Meera Iyer,Director",
                    ModifyBOSingnatureImages = new Dictionary<string, byte[]> { { "1201090000000011_1.jpg", new byte[] { 0xFF, 0xD8, 0x01 } } }
                };

                Assert.Equal("Client modified", new ClientModifyBLL(User()).SaveClientModify(vParam, 1, "U", "1,2"));

                LoggedCommand vCall = Sent("sp_clientbomodify");
                // icfilename_as names the file written from iCImportFileName1. Reading it back
                // gives the same text once trailing whitespace is trimmed.
                Assert.Equal("AS1,Meera Iyer,Director", vUpload.Read((string)vCall["icfilename_as"]).TrimEnd());
                // Files that were not sent stay empty.
                Assert.IsType<DBNull>(vCall["icfilename_poa"]);
                // Signature images land in an images subfolder, each named by its dictionary key,
                // with the bytes unchanged.
                Assert.Equal(new byte[] { 0xFF, 0xD8, 0x01 }, File.ReadAllBytes(Path.Combine(vUpload.Folder, "images", "1201090000000011_1.jpg")));
                // Receipt date and time go out as one ddMMyyyyHHmmss string with no separators.
                Assert.Equal("01072026103000", vCall["icreceiptdate"]);
                Assert.Equal("Asha", vCall["icfirstname_fh"]);
                // icfirstname_fh is filled from ClientBaseSC, and icpannumber_od from
                // ModifyOtherDetails.
                Assert.Equal("ABCDE1234F", vCall["icpannumber_od"]);
            }
        }
    }
}
