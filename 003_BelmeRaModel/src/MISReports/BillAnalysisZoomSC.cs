/*
 * One row of a report as ReportBillAnaysisReportBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A row of five values with no logic; each setter passes through SetValue.
    /// </summary>
    public class BillAnalysisZoomSC : ModelBase<BillAnalysisZoomSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CBILLNUMBER is text, so bill numbers sort by character; for example "10" comes before
        /// "9".
        /// </summary>
        private string _CBILLNUMBER; public string CBILLNUMBER { get { return _CBILLNUMBER; } set { SetValue(ref _CBILLNUMBER, value, nameof(CBILLNUMBER)); } }
        /// <summary>
        /// NBILLAMOUNT is a double and DBILLDATE a DateTime, so an unset row shows 0 and
        /// DateTime.MinValue rather than blanks.
        /// </summary>
        private double _NBILLAMOUNT; public double NBILLAMOUNT { get { return _NBILLAMOUNT; } set { SetValue(ref _NBILLAMOUNT, value, nameof(NBILLAMOUNT)); } }
        private DateTime _DBILLDATE; public DateTime DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); } }
    }
}
