/*
 * Bundles report parameters (firm, financial year, code, report type, date range, branch, family
 * and group codes, IPO flag and sort order) as plain properties with no checks.
 */
using System;
using System.ServiceModel;

namespace BelmeRa.Model
{
    public class OtherDetailsParamSC
    {
        public int NFIRMNUMBER { get; set; }
        public string FINANCIALYEAR { get; set; }
        public string CODE { get; set; }
        public ReportListType ReportType { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string BranchCode { get; set; }
        public string FamilyCode { get; set; }
        public string GroupCode { get; set; }
        /// <summary>
        /// The family range is two strings whose order is not checked here.
        /// </summary>
        public string FromFamilyCode { get; set; }
        public string ToFamilyCode { get; set; }
        public bool isIPO { get; set; }
        public int NSORTORDER { get; set; }
    }
}
