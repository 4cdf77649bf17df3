/*
 * Exports one PDF per client from the report's combined holding rows and builds a tilde-delimited
 * index file listing every exported file with its mailing details. CreateDigitalFile groups the
 * rows by CCLIENTBOID, rebinds the report to each client's rows, and exports them through
 * CreateDigitalSignature. It then appends one index line through WriteFileForDigital, which gets
 * the index path from getLogFileName. The BeforePrint handlers control the layout while each page
 * is printed: page breaks per group, the hidden cell, and the ledger dues note.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraReports.UI;
using TelraVio;
using BelmeRa.Model;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.IO;
using System.Net.Mail;
using BelmeRa.Model.Reports;
using DevExpress.Utils;

namespace BelmeRa.DAL
{
    public partial class RptMobileClientHolding : DevExpress.XtraReports.UI.XtraReport
    {
        //FUNCTION FOR CREATE DIGITAL FILE
        private void CreateDigitalFile()
        {
            try
            {
                // The full list saved on the first CreateDocument call is used, because
                // CreateDigitalSignature replaces DataSource with one client's rows on every pass.
                _HoldingList = _HoldingListDatasource;
                List<string> mFilelist = new List<string>();
                string mfilepath = Convert.ToString(Parameters["FilePath"].Value);
                // Yields one row per client, taken in INDEX order, to drive the loop. That row
                // supplies the header fields of the index line.
                var mDatalist = _HoldingList.OrderBy(p => p.INDEX).GroupBy(p => p.CCLIENTBOID).Select(t => t.First()).ToList();
                string filename = string.Empty;
                // A scheduler-supplied name takes priority. Otherwise a timestamped name such as
                // DG plus the day, month, year, hour, minute, second and hundredths is used.
                // Either way it names the index file shared by every client in this run.
                if (!string.IsNullOrWhiteSpace(mHoldingSC.cDigitalSchedularFileName))
                    filename = mHoldingSC.cDigitalSchedularFileName;
                else filename = string.Format("DG{0:ddMMyy_hhmmssff}", DateTime.Now);
                mFilelist.Add(filename + ".txt");
                foreach (var item in mDatalist)
                {
                    // Collects every holding row of the current client, so that client's PDF
                    // contains all of its rows.
                    List<ReportHoldingSC> mdata = _HoldingList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();
                    if (mdata != null && mdata.Count > 0)
                    {
                        string drFileName = string.Empty;
                        drFileName = string.Format("{0}", mfilepath);
                        // Builds "<folder>\<BOID>H.pdf". The Replace that follows collapses
                        // doubled backslashes after the first two characters, so a leading "\\"
                        // of a network share is kept, and a folder "C:\Out\" and BOID "123" give
                        // "C:\Out\123H.pdf" rather than "C:\Out\\123H.pdf".
                        string SrcFileName = string.Format("{0}\\{1}H.{2}", mfilepath, item.CCLIENTBOID, "PDF".ToLowerInvariant());
                        SrcFileName = SrcFileName.Substring(0, 2) + SrcFileName.Substring(2).Replace(@"\\", @"\");
                        mFilelist.Add(string.Format("{0}H.{1}", item.CCLIENTBOID, "PDF".ToLowerInvariant()));
                        drFileName = string.Format("{0}\\{1}H.{2}", drFileName, item.CCLIENTBOID, "PDF".ToLowerInvariant());

                        DevExpress.XtraPrinting.PdfExportOptions mPdfExportOptions = this.ExportOptions.Pdf;
                        string FileNamePath = string.Format("{0}\\{1}H.{2}", this.mfilepath, item.CCLIENTBOID, Convert.ToString("PDF").ToLowerInvariant());
                        string mPassword = string.Empty;
                        // ReportPDFPassword selects protection. 0 and unlisted values leave the
                        // options as they are. 1 uses the client's BOID as the open password, and
                        // 3 uses CITPANNUMBERORIGINAL. 2 drops the options so the plain
                        // ExportToPdf overload is used.
                        if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) != 0)
                        {
                            if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 1)
                                mPassword = item.CCLIENTBOID;
                            else if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 2)
                                mPdfExportOptions = null;
                            else if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 3)
                                mPassword = item.CITPANNUMBERORIGINAL;

                            // Modes 1 and 3 always apply the password, so a blank BO id or PAN
                            // clears the password left by the previous client. Mode 2 never
                            // reaches the assignment with null options.
                            if (Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 1 || Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 3)
                                mPdfExportOptions.PasswordSecurityOptions.OpenPassword = mPassword;
                        }

                        // Writes this client's PDF to SrcFileName and leaves the report bound to
                        // mdata.
                        CreateDigitalSignature(this, SrcFileName, "PDF", mPdfExportOptions, mdata);

                        string content = string.Empty;
                        // The index line is built in four steps. Each field is quoted and
                        // separated by "~", except the bare 1 and the bare blank field. The
                        // sequence is: firm, financial year, BOID, client name, the literal
                        // CL-Holding, today's date, file path, CC, BCC, primary e-mail, PAN and
                        // branch code. The field order is positional, so the reader of this file
                        // depends on it.
                        content = string.Format("\"{0}\"~\"{1}\"~\"{2}\"~", Convert.ToString(item.NFIRMNUMBER).Trim(), item.CFINANCIALYEAR, item.CCLIENTBOID);
                        content = string.Format("{0}\"{1}\"~\"CL-Holding\"~\"{2}\"~\" \"~\" \"~ ~", content, item.CCLIENTNAME.Trim(), DateTime.Now.ToString("dd/MM/yyyy"));
                        content = string.Format("{0}\"{1}\"~\"{2}\"~\" \"~\"{3}\"~", content, FileNamePath, string.Empty, item.CEMAILADDRESSCC.Trim());
                        content = string.Format("{0}\"{1}\"~\"{2}\"~1~\"{3}\"~\"{4}\"", content, item.CEMAILADDRESSBCC.Trim(), item.CEMAILADDRESSORIGINAL.Trim(), item.CITPANNUMBERORIGINAL, item.CBRANCHCODE);
                        // Appends the line to the same index file on every pass, giving one line
                        // per exported client.
                        if (!WriteFileForDigital(content, filename, mfilepath + "\\"))
                            throw new IOException("The index file could not be written.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows a new Exception that carries only the original message text.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Binds the given data, then exports by output type: "PDF" or "HTML". Any other value
        /// exports nothing. Clearing Pages afterwards keeps the next call from reusing this
        /// client's generated pages.
        /// </summary>
        public static void CreateDigitalSignature(XtraReport report, string FileName, string Reportoutput, DevExpress.XtraPrinting.PdfExportOptions vPdfExportOptions, object vDataSource)
        {
            report.DataSource = null;
            report.DataSource = vDataSource;
            switch (Reportoutput)
            {
                case "PDF":
                    if (vPdfExportOptions != null)
                        report.ExportToPdf(FileName, vPdfExportOptions);
                    else report.ExportToPdf(FileName);
                    break;
                case "HTML":
                    report.ExportToHtml(FileName, new DevExpress.XtraPrinting.HtmlExportOptions { EmbedImagesInHTML = true });
                    break;
            }
            report.Pages.Clear();
        }

        /// <summary>
        /// This Function use to write string into file
        /// </summary>
        /// <param name="content">Content to be written in file</param>
        /// <returns>True if success</returns>
        public static bool WriteFileForDigital(string content, string filename, string FilePath, string baseDirectory = null)
        {
            // Opens the file in append mode, so repeated calls add lines rather than overwrite.
            // Any failure in getting the path or writing is reported only as a false return.
            var dirctoryPath = FilePath;
            var flag = false;

            try
            {
                dirctoryPath = getLogFileName(FilePath, filename);
                using (var sw = new StreamWriter(dirctoryPath, true))
                    sw.WriteLine(content);
                flag = true;
            }
            catch (Exception)
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// This Function use to Return FileName with FilePath
        /// </summary>
        /// <param name="DirectoryPath, filename">Directory Path and filename to be set for file</param>
        /// <returns>if file does not exists then create new one and Return FilePath</returns>
        public static string getLogFileName(string DirectoryPath, string filename)
        {
            try
            {
                // A name with exactly one dot and an extension starting with "LD" in any case is
                // used as given. Any other name gets ".txt" appended. For example, "DG010124_..."
                // has no dot and becomes "<dir>DG010124_....txt". DirectoryPath is joined without
                // a separator, so it must already end in one.
                var _split = filename.Split('.');
                var _filename = string.Empty;
                if (_split.Length == 2 && _split[1].Substring(0, 2).ToUpper() == "LD")
                    _filename = string.Format("{0}{1}", DirectoryPath, filename);
                else _filename = string.Format("{0}{1}.txt", DirectoryPath, filename);

                // Creates an empty file when none exists, so callers always receive a path to an
                // existing file.
                if (!System.IO.File.Exists(_filename))
                {
                    var fileStream = new System.IO.FileStream(_filename, System.IO.FileMode.OpenOrCreate,
                        System.IO.FileAccess.ReadWrite);
                    fileStream.Close();
                }

                return _filename;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        //FUNCTION FOR CREATE DIGITAL FILE

        private void xrTableCell1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            xrTableCell1.Visible = true;
            // Hides the cell only when its text is exactly those twelve X characters. It is reset
            // to visible first, because the same control is reused for every row.
            if (Convert.ToString(xrTableCell1.Text) == "XXXXXXXXXXXX")
                xrTableCell1.Visible = false;
        }

        private void GroupHeader2_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // pbPageEject decides whether every GroupHeader2 group starts on a new page.
            if (Convert.ToBoolean(pbPageEject.Value))
                GroupHeader2.PageBreak = PageBreak.BeforeBand;
            else GroupHeader2.PageBreak = PageBreak.None;
        }

        private void xrTableCell42_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Acts only when pnLedgerAmt is 1. With any other value both cells keep whatever text
            // and visibility they already have. The dues sentence is split across xrTableCell42
            // and xrTableCell41 and is shown only when xrLedgerBal has non-blank text.
            if (Convert.ToInt32(Parameters["pnLedgerAmt"].Value) == 1)
            {
                if (!string.IsNullOrWhiteSpace(xrLedgerBal.Text))
                {
                    xrTableCell42.Text = string.Format("It has been observed from our records that an amount of Rs. {0} is payable by you towards the depository", xrLedgerBal.Text);
                    xrTableCell41.Text = "services provided by us. You are requested to settle the said amount within 30 days.";
                    xrTableCell42.Visible = true;
                    xrTableCell41.Visible = true;
                }
                else
                {
                    xrTableCell42.Text = null;
                    xrTableCell41.Text = null;
                    xrTableCell42.Visible = false;
                    xrTableCell41.Visible = false;
                }
            }

        }

        /// <summary>
        /// Stores the current row's CCLIENTBOID on the label, so PrintOnPage can read it when the
        /// label is placed on a page.
        /// </summary>
        private void xrBOIDCell_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ((XRLabel)sender).Tag = GetCurrentColumnValue("CCLIENTBOID");
        }

        private void xrBOIDCell_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            string boID = Convert.ToString(((XRLabel)sender).Tag);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not during finalization,
            // before the base report releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
