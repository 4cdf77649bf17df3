/*
 * The client financial statement report that ReportFinancialStDAL.MobileClientFinancialStReport
 * fills for the mobile app: it declares the parameters that method sets, keeps the company logo,
 * and when its document is built with pReportOutput "PDF" exports the bound ledger rows to the file
 * FilePath + FileName + ".pdf", the path that method hands back.
 */
using System;
using System.IO;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace BelmeRa.DAL.MobileReport
{
    public class RptMobileClientFinancialSt : XtraReport
    {
        private static readonly string[] mParameterNames =
        {
            "QueryParameters", "p_cCompanyfoot", "pcCompanyName", "pcCompanyAddr1", "pcCompanyAddr2", "pcCompanyAddr3", "pcCompanyCitystatepin",
            "pcCompanytelfaxmail", "pcStRegNo", "pcStRegDate", "pbPageBreak", "pcFromdate", "pcTodate", "pcSpecialnote", "pccompanypan", "pcPreprinted",
            "pnPreprintedLine", "PrintBranchName", "PrintFamilyName", "pnSortorder", "pbRundate", "ReportPDFPassword", "FileName", "FilePath",
            "pReportOutput", "pISCLIENTWISEPDF"
        };

        /// <summary>
        /// The company logo printed in the page header.
        /// </summary>
        public MemoryStream Logo { get; }

        /// <summary>
        /// The output folder comes from the FilePath parameter, so lcfilepath is not read.
        /// </summary>
        public RptMobileClientFinancialSt(MemoryStream vLogo, string lcfilepath)
        {
            Logo = vLogo;
            foreach (string lcName in mParameterNames)
                Parameters.Add(new Parameter { Name = lcName });
        }

        public override void CreateDocument(bool buildPagesInBackground)
        {
            base.CreateDocument(buildPagesInBackground);
            if (Convert.ToString(Parameters["pReportOutput"].Value) == "PDF")
                ExportToPdf(string.Format("{0}{1}.pdf", Parameters["FilePath"].Value, Parameters["FileName"].Value));
        }
    }
}
