/*
 * One row of a report as ReportDematAgeingBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for the demat ageing report. It derives from ModelBase&lt;ReportDematAgeingSC&gt;
    /// and sets every field through the inherited SetValue.
    /// </summary>
    public class ReportDematAgeingSC : ModelBase<ReportDematAgeingSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDEMATPENDINGSTATUS; public string CDEMATPENDINGSTATUS { get { return _CDEMATPENDINGSTATUS; } set { SetValue(ref _CDEMATPENDINGSTATUS, value, nameof(CDEMATPENDINGSTATUS)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        /// <summary>
        /// DCLOSEDATE is DateTime?, so a request without a close date stays null. DDRNSETUPDATE
        /// below is non-nullable and reads DateTime.MinValue if it was never set.
        /// </summary>
        private DateTime? _DCLOSEDATE; public DateTime? DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        private DateTime _DDRNSETUPDATE; public DateTime DDRNSETUPDATE { get { return _DDRNSETUPDATE; } set { SetValue(ref _DDRNSETUPDATE, value, nameof(DDRNSETUPDATE)); } }
        /// <summary>
        /// NDEMATREQUESTNUMBER and NRTAID are int and default to 0.
        /// </summary>
        private int _NDEMATREQUESTNUMBER; public int NDEMATREQUESTNUMBER { get { return _NDEMATREQUESTNUMBER; } set { SetValue(ref _NDEMATREQUESTNUMBER, value, nameof(NDEMATREQUESTNUMBER)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        /// <summary>
        /// CSTATUS is a separate string beside CDEMATPENDINGSTATUS; the class does not derive one
        /// from the other. ReportDematAgeingParamSC carries its own cStatus filter value.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
