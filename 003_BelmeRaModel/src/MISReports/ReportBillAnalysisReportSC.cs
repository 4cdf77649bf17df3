/*
 * One row of a report as ReportBillAnaysisReportBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for the bill analysis report. It derives from
    /// ModelBase&lt;ReportBillAnalysisReportSC&gt; and sets every field through the inherited
    /// SetValue.
    /// </summary>
    public class ReportBillAnalysisReportSC : ModelBase<ReportBillAnalysisReportSC>
    {
        /// <summary>
        /// The limits are strings, matching cminlimit and cmaxlimit on
        /// ReportBillAnalysisReportParamSC, so this class does no numeric parsing of them.
        /// </summary>
        private string _CMINLIMIT; public string CMINLIMIT { get { return _CMINLIMIT; } set { SetValue(ref _CMINLIMIT, value, nameof(CMINLIMIT)); } }
        private string _CMAXLIMIT; public string CMAXLIMIT { get { return _CMAXLIMIT; } set { SetValue(ref _CMAXLIMIT, value, nameof(CMAXLIMIT)); } }
        private int _NBILLCOUNT; public int NBILLCOUNT { get { return _NBILLCOUNT; } set { SetValue(ref _NBILLCOUNT, value, nameof(NBILLCOUNT)); } }
        /// <summary>
        /// NBILLCOUNT and NFLAG are int and default to 0. The average and sum values are double?
        /// and may stay null.
        /// </summary>
        private double? _NBILLAVG; public double? NBILLAVG { get { return _NBILLAVG; } set { SetValue(ref _NBILLAVG, value, nameof(NBILLAVG)); } }
        private double? _NBILLSUM; public double? NBILLSUM { get { return _NBILLSUM; } set { SetValue(ref _NBILLSUM, value, nameof(NBILLSUM)); } }
        private double? _NBILLSUMAVG; public double? NBILLSUMAVG { get { return _NBILLSUMAVG; } set { SetValue(ref _NBILLSUMAVG, value, nameof(NBILLSUMAVG)); } }
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
    }
}
