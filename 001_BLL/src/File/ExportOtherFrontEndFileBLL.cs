/*
 * Builds trading front-end export files. The EctradeExport window type gets all its produced files
 * bundled into one zip in the upload location. Every other window type is handed straight to the
 * DAL, and whatever the DAL returns is passed back.
 */
using System.Collections.Generic;
using System.Linq;

using Ionic.Zip;


namespace BLL.File
{
    public sealed class ExportOtherFrontEndFileBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportOtherFrontEndFileBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public string ExportOtherFrontEndFile(Model.Export.TempExportOtherFrontEndFileParam vTempExportOtherFrontEndFileParam)
        {
            string vExportPath = string.Empty;

            if (vTempExportOtherFrontEndFileParam.CurrWindowType == Model.ModelConstant.EnumCommonName.EctradeExport)
            {
                List<string> vExportPathList = null;
                // ExportODINFileNew fills vExportPathList with file names, which are then placed
                // under DBUploadLocation.
                vExportPath = new DAL.File.ExportOtherFrontEndFileDAL(this.CurrUserObj).ExportODINFileNew(vTempExportOtherFrontEndFileParam, ref vExportPathList);

                if (vExportPathList != null && vExportPathList.Count > 0)
                {
                    UploadFileBLL.CreateUserToken();
                    // Turns each name into a full path; for example "a.txt" becomes
                    // DBUploadLocation followed by "\a.txt".
                    vExportPathList = vExportPathList.Select(x => x = string.Format("{0}\\{1}", BLLPathHelper.DBUploadLocation, x)).ToList();
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestSpeed;
                        zip.UseZip64WhenSaving = Zip64Option.Always;
                        zip.BufferSize = 524288;
                        // An empty archive directory puts every file at the root of the zip.
                        zip.AddFiles(vExportPathList, string.Empty);
                        zip.Save(string.Format("{0}\\{1}", BLLPathHelper.DBUploadLocation, "NewODIN.zip"));
                        zip.Dispose();
                    }
                    // The caller gets the zip's bare name, not a full path, in place of whatever
                    // ExportODINFileNew returned.
                    vExportPath = "NewODIN.zip";
                }
                else
                {
                    // With no files listed, vExportPath keeps the value ExportODINFileNew
                    // returned.
                    DAL.DALException.SendMessage("No Data Found");
                }
            }
            else
            {
                vExportPath = new DAL.File.ExportOtherFrontEndFileDAL(this.CurrUserObj).ExportOtherFrontEndFile(vTempExportOtherFrontEndFileParam);
            }

            return vExportPath;
        }
    }
}
