/*
 * One row of a report as ReportDpperformenceBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type with six text columns and two dates; as in the other rows, every setter passes
    /// through ModelBase.SetValue with nameof the property.
    /// </summary>
    public class ReportDpperformanceOPENCLOSEZoomSC : ModelBase<ReportDpperformanceOPENCLOSEZoomSC>
    {
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CINITBY; public string CINITBY { get { return _CINITBY; } set { SetValue(ref _CINITBY, value, nameof(CINITBY)); } }
        /// <summary>
        /// DACCOUNTOPENINGDATE and DACCOUNTCLOSINGDATE are non-nullable, so a closing date that was
        /// never set reads as DateTime.MinValue. Any comparison or formatting of it sees that value
        /// rather than null.
        /// </summary>
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private DateTime _DACCOUNTCLOSINGDATE; public DateTime DACCOUNTCLOSINGDATE { get { return _DACCOUNTCLOSINGDATE; } set { SetValue(ref _DACCOUNTCLOSINGDATE, value, nameof(DACCOUNTCLOSINGDATE)); } }
    }
}
