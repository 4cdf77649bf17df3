/*
 * Produces other-front-end export files, with a special path for the new ODIN export. For the DION
 * option, the data layer's file list is used only to return its first name. For the new ODIN
 * window, the listed files are either downloaded from FTP into c:\temp or taken from the database
 * upload location, then zipped into NewODIN.zip, which is saved locally or uploaded to FTP. An
 * empty file list sends a "No Data Found" message through the data layer's exception helper. Every
 * other request goes straight to the data layer's general export.
 */
using Ionic.Zip;
using Ionic.Zlib;
using BelmeRa.Model.Export;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BLL.File
{
    public sealed class ExportOtherFrontEndFileBLL
    {
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportOtherFrontEndFileBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region Generate Other Front End Export File
        public string ExportOtherFrontEndFile(TempExportOtherFrontEndFileParam vTempExportOtherFrontEndFileParam)
        {
            string vReturnResult = string.Empty;

            // The DION option takes this path even when the window type is not the new ODIN
            // window.
            if (vTempExportOtherFrontEndFileParam.CurrWindowType == BelmeRa.Model.WindowType.ExportODINFileNew
                || vTempExportOtherFrontEndFileParam.COPTION == "DION")
            {
                List<String> FileList = null;
                List<String> vLocalFileNameList = null;
                String outresult = String.Empty;
                if (vTempExportOtherFrontEndFileParam.COPTION == "DION")
                {
                    vReturnResult = new DAL.File.ExportOtherFrontEndFileDAL(CurrUserObj).ExportODINFileNew(vTempExportOtherFrontEndFileParam, out FileList);
                    // When files exist, a user token is created and the first file name replaces
                    // the data layer's return value; any further names in the list are ignored.
                    if (FileList != null && FileList.Count > 0)
                    {
                        UploadFileBLL.CreateUserToken();
                        vReturnResult = FileList[0];
                    }
                    else
                        DAL.DALException.SendMessage("No Data Found");
                }
                else
                {
                    vReturnResult = new DAL.File.ExportOtherFrontEndFileDAL(CurrUserObj).ExportODINFileNew(vTempExportOtherFrontEndFileParam, out FileList);
                    if (FileList != null && FileList.Count > 0)
                    {
                        UploadFileBLL.CreateUserToken();
                        if (BLLPathHelper.vUserSC.ISFTPUPLOAD)
                        {
                            // Bare file names are captured first because the next line rewrites
                            // FileList into full c:\temp paths, and the download loop needs both
                            // the remote name and the local target.
                            vLocalFileNameList = FileList.Select(x => x = string.Format("{0}", x)).ToList();
                            FileList = FileList.Select(x => x = string.Format(@"{0}\{1}", @"c:\temp", x)).ToList();
                            #region Download from FTP
                            for (int i = 0; i < vLocalFileNameList.Count; i++)
                            {
                                if (BLLPathHelper.vUserSC.ISFTPUPLOAD)
                                {
                                    UploadFileBLL vUploadFileBLL = new UploadFileBLL();
                                    vUploadFileBLL.DownloadFIleInLocal(vLocalFileNameList[i], @"c:\temp\" + vLocalFileNameList[i]);
                                }
                            }
                            #endregion Download from FTP

                        }
                        else
                        {
                            // Without FTP, the files are taken from the database upload location
                            // and zipped from there.
                            FileList = FileList.Select(x => x = string.Format(@"{0}\{1}", BLLPathHelper.DBUploadLocation, x)).ToList();
                        }
                        using (ZipFile zip = new ZipFile())
                        {
                            // Uses the fastest compression level, Zip64 always on so large
                            // archives avoid classic zip size limits, and a 524,288-byte buffer
                            // (65536 × 8).
                            zip.CompressionLevel = CompressionLevel.Level1;
                            zip.UseZip64WhenSaving = Zip64Option.Always;
                            zip.BufferSize = 65536 * 8;
                            // An empty directory path in the archive puts every file at the zip
                            // root.
                            zip.AddFiles(FileList, String.Empty);
                            if (BLLPathHelper.vUserSC.ISFTPUPLOAD)
                            {
                                // In FTP mode the zip is first written under c:\temp and then
                                // uploaded from there to the user's FTP path.
                                zip.Save(string.Format(@"{0}\{1}", @"c:\temp\", "NewODIN.zip"));

                                #region Uploadfile in FTP
                                FileStream vLocalStream = null;
                                Stream fileStream = null;
                                try
                                {
                                    UploadFileBLL vUploadFileBLL = new UploadFileBLL();
                                    if (BLLPathHelper.vUserSC.ISFTPUPLOAD)
                                    {
                                        outresult = vUploadFileBLL.UploadFIleFTP("NewODIN.zip", BLLPathHelper.vUserSC.FTPPATH, @"c:\temp\");
                                    }

                                }

                                catch (Exception ex)
                                {

                                    // Upload failures are shown in a message box and not rethrown,
                                    // so the method still goes on to return the zip name.
                                    MessageBox.Show(ex.Message);


                                }
                                #endregion Uploadfile in FTP
                            }
                            else
                            {
                                zip.Save(string.Format(@"{0}\{1}", BLLPathHelper.DBUploadLocation, "NewODIN.zip"));
                            }
                            zip.Dispose();
                        }
                        
                        // The caller gets the fixed archive name, not the path where it was saved.
                        vReturnResult = "NewODIN.zip";
                    }
                    else
                        DAL.DALException.SendMessage("No Data Found");
                }
            }
            else
            vReturnResult = new DAL.File.ExportOtherFrontEndFileDAL(CurrUserObj).ExportOtherFrontEndFile(vTempExportOtherFrontEndFileParam);
            return vReturnResult;
        }
        #endregion Generate Other Front End Export File
    }
}
