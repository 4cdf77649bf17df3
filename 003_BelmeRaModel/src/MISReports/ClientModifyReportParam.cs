/*
 * The Client Modify Report report filter: its own options on top of the common report filter.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A filter type that adds eight options to ReportBaseSC, each stored through the inherited
    /// SetValue, with no checks on how the options combine.
    /// </summary>
    public class ClientModifyReportParam : ReportBaseSC
    {
        private string _IsOnlineModify; public string IsOnlineModify { get { return _IsOnlineModify; } set { SetValue(ref _IsOnlineModify, value, nameof(IsOnlineModify)); } }
        private DateTime _DPERIODDATE; public DateTime DPERIODDATE { get { return _DPERIODDATE; } set { SetValue(ref _DPERIODDATE, value, nameof(DPERIODDATE)); } }
        /// <summary>
        /// NBATCHNO and NPERIODDAYS are nullable ints, so null (no value given) stays apart from
        /// zero. ISENTEREDDATES and ISPERIODDATE default to false, and DPERIODDATE defaults to
        /// DateTime.MinValue until set.
        /// </summary>
        private int? _NBATCHNO; public int? NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        /// <summary>
        /// cdateoption keeps its lower-case name, and that name is what nameof passes to SetValue.
        /// </summary>
        private string _cdateoption; public string cdateoption { get { return _cdateoption; } set { SetValue(ref _cdateoption, value, nameof(cdateoption)); } }
        private string _CMODIFYSTATUS; public string CMODIFYSTATUS { get { return _CMODIFYSTATUS; } set { SetValue(ref _CMODIFYSTATUS, value, nameof(CMODIFYSTATUS)); } }
        private bool _ISENTEREDDATES; public bool ISENTEREDDATES { get { return _ISENTEREDDATES; } set { SetValue(ref _ISENTEREDDATES, value, nameof(ISENTEREDDATES)); } }
        private bool _ISPERIODDATE; public bool ISPERIODDATE { get { return _ISPERIODDATE; } set { SetValue(ref _ISPERIODDATE, value, nameof(ISPERIODDATE)); } }
        private int? _NPERIODDAYS; public int? NPERIODDAYS { get { return _NPERIODDAYS; } set { SetValue(ref _NPERIODDAYS, value, nameof(NPERIODDAYS)); } }
    }
}
