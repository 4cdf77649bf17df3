/*
 * Writes text and report exports to files under the application directory. WriteFile resolves a
 * folder beneath the base directory through getFilePath, which defaults to DigitalSignature,
 * creates the folder and then asks getLogFileName for the final name. getLogFileName creates an
 * empty file if none exists, so each write appends to a file that is already there.
 * WriteFileForDigital skips the folder step and uses a directory given by the caller.
 * CreateDigitalSignature binds data to a DevExpress report and exports it as PDF or HTML.
 */
using DevExpress.XtraReports.UI;
using BelmeRa.Report.Helper;
using System;

namespace BelmeRa.Report.Helper
{
    public static class ReportFileHelper
    {
        /// <summary>
        /// Appends the content to a file in the given folder under the application base directory.
        /// </summary>
        public static bool WriteFile(string content, string filename, string baseDirectory = null)
        {
            string filePath;
            bool isFileWritten = false;
            try
            {
                // A null, empty or whitespace baseDirectory falls back to the DigitalSignature
                // folder.
                if (string.IsNullOrWhiteSpace(baseDirectory))
                {
                    filePath = getFilePath(filename, "DigitalSignature");
                }
                else
                {
                    filePath = getFilePath(filename, baseDirectory);
                }

                // Passing true opens the file in append mode, so repeated calls add lines instead
                // of replacing the content.
                System.IO.StreamWriter file = new System.IO.StreamWriter(filePath, true);
                file.WriteLine(content);
                file.Flush();
                file.Close();
                isFileWritten = true;
            }
            catch (Exception e)
            {
                // Any failure, such as a bad path or a locked file, is reported only through the
                // false return value.
                isFileWritten = false;
            }
            return isFileWritten;
        }

        public static string getFilePath(string filename, string baseDirectory = "DigitalSignature")
        {
            // BaseDirectory normally ends with a separator, so the result is the app folder plus
            // baseDirectory plus a backslash, and file names can be appended directly.
            string currentDirPath = string.Format("{0}" + baseDirectory + "\\", AppDomain.CurrentDomain.BaseDirectory);
            if (System.IO.Directory.Exists(currentDirPath))
            {
                return getLogFileName(currentDirPath, filename);
            }
            else
            {
                System.IO.Directory.CreateDirectory(currentDirPath);
                return getLogFileName(currentDirPath, filename);
            }
        }
        public static string getLogFileName(string DirectoryPath, string filename)
        {
            try
            {
                string[] arryFileName = filename.Split('.');
                string currentFileName = string.Empty;
                // A name with exactly one dot and an extension starting with LD in any case is
                // kept as it is, e.g. "run.ld2". Any other name gets .txt appended, so "log"
                // becomes "log.txt" and "a.pdf" becomes "a.pdf.txt".
                if(arryFileName.Length == 2 && arryFileName[1].Length >= 2 && arryFileName[1].Substring(0,2).ToUpper() == "LD")
                {
                    currentFileName = string.Format("{0}{1}", DirectoryPath, filename);
                }
                else
                {
                    currentFileName = string.Format("{0}{1}.txt", DirectoryPath, filename);
                }

                if (!System.IO.File.Exists(currentFileName))
                {
                    // Opening and closing the stream creates an empty file, so the returned name
                    // points to a file that exists.
                    var createFile = new System.IO.FileStream(currentFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                    createFile.Close();
                }
                return currentFileName;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Appends the content to a file in the given directory.
        /// </summary>
        public static bool WriteFileForDigital(string content, string filename, string FilePath,string baseDirectory = null)
        {
            string filePath=FilePath;
            bool isFileWritten = false;
            try
            {                
                // DirectoryPath is joined to the name without a separator, so FilePath must
                // already end with one.
                filePath = getLogFileName(FilePath, filename);
                System.IO.StreamWriter file = new System.IO.StreamWriter(filePath, true);
                file.WriteLine(content);
                file.Flush();
                file.Close();
                isFileWritten = true;
            }
            catch (Exception e)
            {
                isFileWritten = false;
            }
            return isFileWritten;
        }

        /// <summary>
        /// Exports the report to pdf or html and saves it to the given file.
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="report"></param>
        /// <param name="GetReportOutputType"></param>
        public static void CreateDigitalSignature(XtraReport report, string FileName, string GetReportOutputType, DevExpress.XtraPrinting.PdfExportOptions vPdfExportOptions, object vDataSource)
        {
            report.DataSource = null;
            report.DataSource = vDataSource;
            // Matching is exact and case-sensitive; any value other than "PDF" or "HTML" exports
            // nothing, but the pages are still cleared.
            switch (GetReportOutputType)
            {
                case "PDF":
                    {
                        // Custom PDF options are used when supplied; otherwise DevExpress defaults
                        // apply.
                        if (vPdfExportOptions != null)
                            report.ExportToPdf(FileName, vPdfExportOptions);
                        else
                            report.ExportToPdf(FileName);

                        break;
                    }
                case "HTML":
                    {
                        // Images are embedded in the HTML, so the single output file carries them.
                        var HtmlExportOptions = new DevExpress.XtraPrinting.HtmlExportOptions()
                        {
                            EmbedImagesInHTML = true
                        };
                        report.ExportToHtml(FileName, HtmlExportOptions);
                        break;
                    }
            }

            // Clearing the pages leaves the report holding no generated pages after this call.
            report.Pages.Clear();
        }
    }
}
