/*
 * Appends text to files under the application folder and exports XtraReport output to PDF or HTML
 * files. WriteFile gets its path from getFilePath, which makes sure the folder exists, and from
 * getLogFileName, which picks the final name and creates an empty file. WriteFileForDigital skips
 * the folder step and uses the caller's directory as given. CreateDigitalSignature binds a data
 * source, exports, then clears the generated pages.
 */
using System;
using System.IO;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace BelmeRa.Report.Helper
{
    public static class ReportFileHelper
    {
        public static bool WriteFile(string content, string filename, string baseDirectory = null)
        {
            string fullPath;
            bool IsWrite = false;
            try
            {
                // A null, empty or whitespace baseDirectory falls back to the DigitalSignature
                // folder. Any exception along the way, path creation included, yields false
                // instead of being thrown.
                if (string.IsNullOrWhiteSpace(baseDirectory)) fullPath = getFilePath(filename, "DigitalSignature"); else fullPath = getFilePath(filename, baseDirectory);
                // The true argument opens the file in append mode, so each call adds one line
                // after any existing content.
                StreamWriter sw = new StreamWriter(fullPath, true);
                sw.WriteLine(content);
                sw.Flush();
                sw.Close();
                IsWrite = true;
            }
            catch (Exception)
            {
                IsWrite = false;
            }
            return IsWrite;
        }

        public static string getFilePath(string filename, string baseDirectory = "DigitalSignature")
        {
            // The folder always sits under the application base directory, e.g. base "C:\App\" and
            // "Logs" give "C:\App\Logs\".
            string logDirectoryPath = string.Format("{0}" + baseDirectory + "\\", AppDomain.CurrentDomain.BaseDirectory);

            if (Directory.Exists(logDirectoryPath))
                return getLogFileName(logDirectoryPath, filename);
            else
            {
                Directory.CreateDirectory(logDirectoryPath);
                return getLogFileName(logDirectoryPath, filename);
            }
        }

        public static string getLogFileName(string DirectoryPath, string filename)
        {
            try
            {
                string[] vfilename = filename.Split('.');
                string fullName = string.Empty;
                // Only a name with exactly one dot and an extension starting with "LD" in any case
                // keeps its own name: "x.ld1" stays "x.ld1", while "x" becomes "x.txt" and
                // "a.b.ld" becomes "a.b.ld.txt".
                if (vfilename.Length==2 && vfilename[1].Length>=2 && vfilename[1].Substring(0,2).ToUpper()=="LD")
                    fullName = string.Format("{0}{1}", DirectoryPath, filename);
                else
                    fullName = string.Format("{0}{1}.txt", DirectoryPath, filename);

                // An empty file is created up front, so the returned path always exists.
                if (!File.Exists(fullName))
                {
                    FileStream NewFile = new FileStream(fullName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    NewFile.Close();
                }
                return fullName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static bool WriteFileForDigital(string content, string filename, string FilePath, string baseDirectory = null)
        {
            string fullPath=FilePath;
            bool IsWrite = false;
            try
            {
                // FilePath is joined to the name as is, so it must end with a directory separator.
                fullPath = getLogFileName(FilePath, filename);
                StreamWriter sw = new StreamWriter(fullPath, true);
                sw.WriteLine(content);
                sw.Flush();
                sw.Close();
                IsWrite = true;
            }
            catch (Exception)
            {
                IsWrite = false;
            }
            return IsWrite;
        }
        public static void CreateDigitalSignature(XtraReport report, String FileName, string GetReportOutputType, PdfExportOptions vPdfExportOptions, object vDataSource)
        {
            report.DataSource = null;
            report.DataSource = vDataSource;
            string s = GetReportOutputType;
            // The output type is compared case-sensitively. Any value other than "PDF" or "HTML"
            // exports nothing, but the pages are still cleared.
            if (s == "PDF")
            {
                if ((vPdfExportOptions) != null)
                    report.ExportToPdf(FileName, vPdfExportOptions);
                else
                    report.ExportToPdf(FileName);
            }
            else if (s == "HTML")
            {
                // Images are embedded in the HTML, so the single output file carries them.
                HtmlExportOptions HTMLExportOptions = new HtmlExportOptions { EmbedImagesInHTML = true };
                report.ExportToHtml(FileName, HTMLExportOptions);
            }
            report.Pages.Clear();
        }
    }
}
