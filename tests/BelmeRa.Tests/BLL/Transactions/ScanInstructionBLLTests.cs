/*
 * Checks ScanInstructionBLL.SaveScanInstructionDetails for an on-premises user. The request's
 * ListContainer carries, in order, a map from file name to scanned bytes, a list text with one
 * line per slip, and the firm number. The code writes each scan under an Instructions folder
 * inside the upload folder and writes the list text to an upload file. It then passes that file's
 * name to sp_scaninstructions and returns the procedure's ocresult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BLL.Transactions;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Transactions
{
    public class ScanInstructionBLLTests
    {
        [Fact]
        public void SaveScanInstructionDetailsStoresTheScansAndImportsTheirList()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                GrantDba();
                OracleStandIn.Answer("sp_scaninstructions").Out("ocresult", "2 Instructions Scanned");
                // What the scan screen sends: the scanned slips by file name, their list, the firm.
                ListContainer vSent = new ListContainer();
                // The two scans differ only in their last byte, so the check below can tell which
                // file's content landed under which name.
                vSent.Add(new Dictionary<string, byte[]> { { "SLIP0001.pdf", new byte[] { 37, 80, 68, 70, 1 } }, { "SLIP0002.pdf", new byte[] { 37, 80, 68, 70, 2 } } });
                vSent.Add("SLIP0001,SLIP0001.pdf\nSLIP0002,SLIP0002.pdf");
                // The firm number comes third in the container and is sent as infirmnumber.
                vSent.Add(1);

                // An on-premises user (not a cloud database): the request carries the container itself.
                BelmeRa.Model.Authentication.UserSC vUser = User();
                vUser.IsCloudDatabase = "N";
                BelmeRa.User.Current = vUser;
                string vResult = new ScanInstructionBLL(vUser).SaveScanInstructionDetails(new ServiceRequest { DataStream = vSent });

                Assert.Equal("2 Instructions Scanned", vResult);
                Assert.Equal(new byte[] { 37, 80, 68, 70, 2 }, File.ReadAllBytes(Path.Combine(vFolder.Folder, "Instructions", "SLIP0002.pdf")));
                LoggedCommand vCommand = Sent("sp_scaninstructions");
                Assert.Equal(1, vCommand["infirmnumber"]);
                Assert.Equal("SLIP0001,SLIP0001.pdf\nSLIP0002,SLIP0002.pdf", vFolder.Read((string)vCommand["icinstfile"]).Trim());
            }
        }
    }
}
