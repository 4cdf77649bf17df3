/*
 * Exports a firm's logo and optional signature image from a database row into a Logo folder under
 * the upload location, and returns the written file names joined by '|'. It also writes a DataSet
 * as XML with its schema into the temporary report folder, and deletes such files from a
 * '|'-separated list of base names. CreateReport and DeleteFiles build the same folder and ".xml"
 * path, so a name returned by CreateReport can be passed straight to DeleteFiles.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using Model;


namespace BLL.Reports
{
    public sealed class ReportHelperBLL
    {
        /// <summary>
        /// Method that extracts the logo image from the database and writes it
        /// as a jpg file to the Logo folder under the upload location.
        /// Method returns a | separated filenames as string.
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vCurrUserObj"></param>
        /// <returns></returns>
        public static string getLogo(int vFirmNumber, Model.Authentication.UserSC vCurrUserObj)
        {
            // Collects the returned file names; it stays empty when no row is found, so the caller
            // then gets an empty string.
            System.Text.StringBuilder vFileName = new StringBuilder();
            try
            {
                string vLogoPath = String.Format(@"{0}Logo\", BLLPathHelper.DBUploadLocation);
                if (!Directory.Exists(vLogoPath))
                {
                    UploadFileBLL.CreateUserToken(vLogoPath);
                    Directory.CreateDirectory(vLogoPath);
                }
                // For firm 12 this gives logo_12.jpg in the Logo folder.
                string vLogopath = string.Format(@"{0}logo_{1}.jpg", vLogoPath, vFirmNumber);

                // The signature file name carries the firm number, so each firm writes its own file.
                string vLogopathsign = string.Format(@"{0}AuthoriseSign_{1}.jpg", vLogoPath, vFirmNumber);

                DAL.Reports.ReportCommonDAL vDAL = new DAL.Reports.ReportCommonDAL(vCurrUserObj);
                DataTable vData = vDAL.GetLogo(vFirmNumber);
                if (vData != null && vData.Rows.Count > 0)
                {
                    // The logo name always comes first in the result.
                    vFileName.Append(string.Format(@"logo_{0}.jpg", vFirmNumber));
                    // Only the signature column is checked for DBNull; the logo column must hold
                    // bytes for this cast to succeed.
                    System.Byte[] mergedbyte = (System.Byte[])(vData.Rows[0]["logo"]);
                    if (vData.Rows[0]["SIGNLOGO"] != DBNull.Value)
                    {
                        Byte[] mergedbytesign = (Byte[])vData.Rows[0]["SIGNLOGO"];
                        using (FileStream vFileStreamSign = new FileStream(vLogopathsign, FileMode.Create, FileAccess.Write))
                        {
                            vFileStreamSign.Write(mergedbytesign, 0, mergedbytesign.Length);
                            // Added only when a signature exists, giving for example
                            // "logo_12.jpg|AuthoriseSign_12.jpg".
                            vFileName.Append(string.Format(@"|AuthoriseSign_{0}.jpg", vFirmNumber));
                        }
                    }

                    // FileMode.Create replaces any earlier logo file for this firm.
                    using (FileStream vFileStream = new FileStream(vLogopath, FileMode.Create, FileAccess.Write))
                    {
                        vFileStream.Write(mergedbyte, 0, mergedbyte.Length);
                    }
                }
            }
            catch (Exception err)
            {
                throw;
            }
            return vFileName.ToString();
        }
        /// <summary>
        /// Method that creates xml file from dataset and returns the file location
        /// </summary>
        /// <param name="pDataSet"></param>
        /// <returns></returns>
        public static string CreateReport(System.Data.DataSet pDataSet)
        {
            // Returns the default name, so the caller learns which file was written.
            return CreateReport(pDataSet, Model.DefaultValue.NewFileName);
        }

        public static string CreateReport(System.Data.DataSet pDataSet, string pFileName)
        {
            string vReportLocation = BLLPathHelper.TempReportLocation;
            DirectoryInfo vDirInfo = new DirectoryInfo(vReportLocation);
            if (vDirInfo.Exists == false)
            {
                vDirInfo.Create();
            }
            /// If pFileName = String.empty, it shll appear as .xml
            pDataSet.WriteXml(string.Format(@"{0}\{1}.xml", vReportLocation, pFileName), XmlWriteMode.WriteSchema);
            // Only the base name is returned, without folder or extension; DeleteFiles rebuilds
            // the full path from it.
            return pFileName;
        }

        /// <summary>
        /// Method to delete temporary files from the XML folder
        /// </summary>
        /// <param name="pFileName"></param>
        /// <returns></returns>
        public bool DeleteFiles(string pFileName)
        {
            // For "a|b" this removes a.xml and b.xml from the report folder.
            string[] pFNames = pFileName.Split('|');
            string vReportLocation = BLLPathHelper.TempReportLocation;
            DirectoryInfo vDirInfo = new DirectoryInfo(vReportLocation);
            // If the folder is missing there is nothing to delete, and names without a matching
            // file are skipped.
            if (vDirInfo.Exists == true)
            {
                foreach (string vFName in pFNames)
                {
                    FileInfo vFile = new FileInfo(string.Format(@"{0}\{1}.xml", vReportLocation, vFName));
                    if (vFile.Exists == true)
                        vFile.Delete();
                }
            }
            // Always returns true, even when no file was deleted.
            return true;
        }
    }
}
