/*
 * Checks the cash and bank import path of ImportCashBankExcelBLL.CheckImportCashBankFile. The
 * sheet text arrives serialized and is written unchanged into one file of the user's upload
 * folder. The check procedure is then called with that file's name, the user's financial year and
 * the series from the check object. Its rows come back as the first list of the returned
 * ListContainer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using BLL.File;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    /// <summary>
    /// The client reads the spreadsheet and sends its lines as text; the job writes them to a file
    /// of the upload folder, which the database checks.
    /// </summary>
    public class ImportCashBankExcelBLLTests
    {
        [Fact]
        public void CheckImportCashBankFileWritesTheSheetToAFileAndGivesTheCheckOfEachLine()
        {
            // The folder is disposed when the test ends, and it holds only the file this call
            // writes, which is why Assert.Single on its files can find it.
            using (UploadFolder vFolder = new UploadFolder())
            {
                OracleStandIn.Reset();
                OracleStandIn.Answer("dpcdsl.pk_bodataimport.sp_checkimportcashbankfile",
                    Table("DDATE,CACCOUNTCODE,CBRANCHCODE,CRPCODE,NAMOUNT,CCONTRA,CFINANCIALYEAR,CCHEQUENO,CDIVIDENDBANKCODE,CBANKACCOUNTNUMBER,CBANKCODE,CREMARK,CSTATUS",
                        Row(new DateTime(2024, 4, 2), "C0001", "HO", "R", 1500.0, "N", "2024-2025", "000123", " ", "00112233", "HDFC01", "AMC received", "Valid")));
                // The financial year sent as icfinyear is taken from the user, not from the check
                // object, which carries only firm, DP id, code and series.
                vFolder.User.CFINANCIALYEAR = "2024-2025";
                string vSheet = "02/04/2024,C0001,HO,R,1500,N,000123,HDFC01,AMC received";
                var vCheck = new CHECKIMPORTCASHBANKFILESC { NFIRMNUMBER = 1, NDPID = 1234, CCBCODE = "HDFC01", CCBSERIES = "BR" };

                ListContainer vReply = Unpack<ListContainer>(new ImportCashBankExcelBLL(vFolder.User).CheckImportCashBankFile(SerializationHelper.Serialize(vSheet), vCheck));

                ImportCashBankExcelSC vLine = Assert.Single((List<ImportCashBankExcelSC>)vReply[0]);
                Assert.Equal(1500.0, vLine.NAMOUNT);
                Assert.Equal("Valid", vLine.CSTATUS);
                string vFile = Assert.Single(Directory.GetFiles(vFolder.Folder));
                // TrimEnd lets the comparison ignore a trailing line end that the write may add
                // after the sheet text.
                Assert.Equal(vSheet, File.ReadAllText(vFile).TrimEnd());
                LoggedCommand vCall = Sent("sp_checkimportcashbankfile");
                // The written path must end with the name passed as icfilename, so the procedure
                // may receive the name without the folder part.
                Assert.EndsWith((string)vCall["icfilename"], vFile);
                Assert.Equal("2024-2025", vCall["icfinyear"]);
                Assert.Equal("BR", vCall["iccbseries"]);
            }
        }
    }
}
