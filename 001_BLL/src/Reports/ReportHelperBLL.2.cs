/*
 * Builds report support files: getLogo writes a firm's logo and signature images, taken from the
 * first row returned by the data layer, into the application's Logo folder and into an upload
 * location, and returns the file names it handled. CreateReport serialises a DataSet as
 * schema-bearing XML into the temporary report folder. DeleteFiles removes such XML files by name.
 * The names CreateReport returns can be joined with '|' and passed to DeleteFiles to clear them.
 */
using System.IO;
using System.Data;
using System;
using System.Text;

namespace BLL.Reports
{
    public sealed class ReportHelperBLL
    {

        /// <summary>
        /// Returns "logo_{firm}.jpg" when the data layer returns a row, for example "logo_7.jpg"
        /// for firm 7. On the non-FTP path, if a signature is present, "|AuthoriseSign.jpg" is
        /// appended, giving "logo_7.jpg|AuthoriseSign.jpg". It returns an empty string when the
        /// table is null or has no rows.
        /// </summary>
        public static string getLogo(int vFirmNumber,BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            string _LogoLocation = " ";
            byte[] vBinaryContent = null;
            byte[] vSignBinaryContent = null;
            StringBuilder vnewFileName = new StringBuilder();
            try
            {
                DAL.Reports.ReportCommonDAL vadobj = new DAL.Reports.ReportCommonDAL(vCurrUserObj);
                DataTable myTable = vadobj.GetLogo(vFirmNumber);

                if (myTable != null)
                {
                    if (myTable.Rows.Count > 0)
                    {
                        vnewFileName.Append(string.Format("logo_{0}.jpg", vFirmNumber));
                        // The `as` cast yields null when the column holds DBNull, so every later
                        // write of the logo is skipped for a firm without one.
                        vBinaryContent = myTable.Rows[0]["logo"] as byte[];


                    }
                }
              

                if (vBinaryContent != null)
                {
                    if (vBinaryContent.Length > 0)
                    {
                        // The local copy under the application base directory is written on every
                        // call, overwriting any earlier file for the same firm.
                        string filename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logo\\");
                        filename = string.Format("{0}logo_{1}.jpg", filename, vFirmNumber);

                        using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                        {
                         fs.Write(vBinaryContent, 0, vBinaryContent.Length);
                        }
                    }

                }


                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logo\\");
                fileName = string.Format("{0}logo.jpg", fileName);

                bool IsExits = false;
                if (System.IO.File.Exists(fileName))
                {
                    IsExits = true;
                }
                else
                {
                    IsExits = false;
                }
               
                // The shared "logo.jpg" is created only when it does not exist yet, so the first
                // logo written stays in place for later calls, even for other firms.
                if (!IsExits && vBinaryContent != null)
                {
                    using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(vBinaryContent, 0, vBinaryContent.Length);

                    }
                }


                // The DBNull check comes before the direct cast, because casting DBNull to byte[]
                // would throw.
                if (myTable != null && myTable.Rows.Count > 0 && myTable.Rows[0]["SIGNLOGO"] != DBNull.Value)
                {
                    vSignBinaryContent = (byte[])myTable.Rows[0]["SIGNLOGO"];
                    string signimagename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logo\\");
                    signimagename = string.Format("{0}AuthoriseSign.jpg", signimagename, vFirmNumber);

                    using (FileStream fs = new FileStream(signimagename, FileMode.Create, FileAccess.Write))
                    {
                     
                        fs.Write(vSignBinaryContent, 0, vSignBinaryContent.Length);
                    }
                }



                // Both branches point at the same Logo folder under DBUploadLocation. The
                // ISFTPUPLOAD flag only decides whether the folder is created locally here and
                // whether the files are written directly or passed to UploadCompanyLogoNew.
                if(!vCurrUserObj.ISFTPUPLOAD)
                {
                    _LogoLocation = string.Format("{0}Logo\\", BLLPathHelper.DBUploadLocation);

                    if (!Directory.Exists(_LogoLocation))
                    {
                        UploadFileBLL.CreateUserToken(_LogoLocation);
                        Directory.CreateDirectory(_LogoLocation);
                    }

                }
                else
                {
                    _LogoLocation = string.Format("{0}Logo\\", BLLPathHelper.DBUploadLocation); ;
                }


                // When the ISFTPUPLOAD flag is clear, the firm-specific logo and the single shared
                // signature file are written into this folder, replacing any file that is already
                // there.
                string vImageFilePath = string.Format("{0}logo_{1}.jpg", _LogoLocation, vFirmNumber);
                string vSignFilePath = string.Format("{0}AuthoriseSign.jpg", _LogoLocation);
                if (myTable != null)
                {
                    if (myTable.Rows.Count > 0)
                    {
                        if (!vCurrUserObj.ISFTPUPLOAD)
                        {
                            if (myTable.Rows[0]["SIGNLOGO"] != DBNull.Value)
                            {
                                vSignBinaryContent = (byte[])myTable.Rows[0]["SIGNLOGO"];

                                using (FileStream fs = new FileStream(vSignFilePath, FileMode.Create, FileAccess.Write))
                                {
                                    fs.Write(vSignBinaryContent, 0, vSignBinaryContent.Length);
                                    vnewFileName.Append("|AuthoriseSign.jpg");
                                }
                            }

                            if (vBinaryContent != null)
                            using (FileStream fs = new FileStream(vImageFilePath, FileMode.Create, FileAccess.Write))
                            {
                                fs.Write(vBinaryContent, 0, vBinaryContent.Length);
                            }
                        }
                        else
                        {

                  // The logo's upload name comes from the accumulated builder. At this point it
                  // holds only "logo_{firm}.jpg", because the signature suffix is added only on
                  // the other branch.
                  if (vBinaryContent != null)
                  UploadFileBLL.UploadCompanyLogoNew(vnewFileName.ToString(), _LogoLocation, vBinaryContent, false);
                  if (myTable.Rows[0]["SIGNLOGO"] != DBNull.Value)
                  {
                      UploadFileBLL.UploadCompanyLogoNew("AuthoriseSign.jpg", _LogoLocation, (byte[])myTable.Rows[0]["SIGNLOGO"], false);
                  }

                        }

                    }
                }

            }
            catch (Exception ex)
            {
                throw;
            }
           
            return vnewFileName.ToString();
        }

      public static string CreateReport(DataSet pDataSet)
      {
          // Uses DefaultValue.NewFileName as the base name when the caller does not supply one.
          return CreateReport(pDataSet, BelmeRa.Model.DefaultValue.NewFileName);
      }

      public static string CreateReport(DataSet pDataSet,string pFileName)
      {
          string vTempReportLocation = BLLPathHelper.TempReportLocation;

          DirectoryInfo vCreateDirectroy = new DirectoryInfo(vTempReportLocation);

          // Creates the temporary report folder on first use, so WriteXml does not fail on a
          // missing directory.
          if (!vCreateDirectroy.Exists)
          {
              vCreateDirectroy.Create();
          }

          // WriteSchema embeds the table schema in the file, so column types can be restored when
          // the XML is read back. The file is named "{name}.xml", which is the pattern DeleteFiles
          // looks for.
          pDataSet.WriteXml(string.Format("{0}\\{1}.xml", vTempReportLocation, pFileName), XmlWriteMode.WriteSchema);
     
          return pFileName;
      }

      /// <summary>
      /// Splits the argument on '|' and deletes "{part}.xml" from the temporary report folder for
      /// each part. Names whose file is absent, or a missing folder, are skipped silently. A null
      /// argument throws at Split.
      /// </summary>
      public bool DeleteFiles(string pFileName)
      {
          string[] vFileName;
          vFileName = pFileName.Split('|');
          string vTempReportLocation = BLLPathHelper.TempReportLocation;
          DirectoryInfo vCreateDirectroy = new DirectoryInfo(vTempReportLocation);
          if (vCreateDirectroy.Exists)
          {
              foreach (string vstr in vFileName)
              {
                  FileInfo vFileInfo = new FileInfo(string.Format("{0}\\{1}.xml",vTempReportLocation,vstr));
                  if (vFileInfo.Exists)
                      vFileInfo.Delete();
              }
          }

          // Returns true whether or not any file was actually deleted.
          return true;
      }

    }
}
