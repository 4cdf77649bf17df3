/*
 * Checks DocumentsReceivedBLL.SaveDocumentReceivedDetails. The method writes the PAN card scan to
 * the images folder of the user's upload location, under CPANFILENAME. It then calls
 * dpcdsl.pk_clientdocuments.sp_clientchecklist with the PAN details and returns its result text.
 */
using System;
using System.IO;
using BelmeRa.Model.Masters.Client;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class DocumentsReceivedBLLTests
    {
        [Fact]
        public void SaveDocumentReceivedDetailsStoresTheReceivedPanScanAndRecordsTheDocuments()
        {
            // The BLL is built with vFolder.User, and the scan is then read back from
            // vFolder.Folder.
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("dpcdsl.pk_clientdocuments.sp_clientchecklist").Out("ocresult", "OK Saved");
                // The scan bytes are compared byte for byte with the written file below.
                byte[] vScan = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };

                // "I" is the action passed with the document details.
                string vReply = new DocumentsReceivedBLL(vFolder.User).SaveDocumentReceivedDetails(new DocumentsReceivedSC
                {
                    NFIRMNUMBER = 1, CCLIENTBOID = "1201234500000001", NPANNO = 1, CPANCARDNUMBER = "ABCDE1234F",
                    DSPANCARDRECDATE = new DateTime(2026, 12, 3), CPANFILENAME = "1201234500000001_pan.jpg", PPANCARD = vScan
                }, "I");

                // ocresult "OK Saved" comes back as "Saved", without the leading OK and space.
                Assert.Equal("Saved", vReply);
                // The file sits in an images subfolder, named exactly as CPANFILENAME, with the
                // bytes unchanged.
                Assert.Equal(vScan, File.ReadAllBytes(Path.Combine(vFolder.Folder, "images", "1201234500000001_pan.jpg")));
                LoggedCommand vCall = Sent("sp_clientchecklist");
                Assert.Equal("ABCDE1234F", vCall["icpancardnumber"]);
                // The receipt date is sent as dd/MM/yyyy text.
                Assert.Equal("03/12/2026", vCall["icpancardrecdate"]);
                Assert.Equal("1201234500000001_pan.jpg", vCall["icimagefilepan"]);
                // inpanno goes out as an int.
                Assert.Equal(1, vCall["inpanno"]);
            }
        }
    }
}
