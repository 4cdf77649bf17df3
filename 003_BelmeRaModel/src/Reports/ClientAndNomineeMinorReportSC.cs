/*
 * Filters of the minor client and minor nominee reports: date range, the pending-period choice and its length in days, the minor flag
 * and which of the two reports (VWindowType); and one minor client or nominee of them: client, status, birth and majority dates and age.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// ClientAndNomineeMinorReportSC holds both the filter members and the result-row members on
    /// one ReportBaseSC subclass. One instance can therefore carry criteria and one minor's data
    /// together. Every property writes through the inherited SetValue with its nameof name.
    /// </summary>
    public class ClientAndNomineeMinorReportSC : ReportBaseSC
    {
        private DateTime _dteFromDate; public DateTime dteFromDate { get { return _dteFromDate; } set { SetValue(ref _dteFromDate, value, nameof(dteFromDate)); } }
        private DateTime _dteToDate; public DateTime dteToDate { get { return _dteToDate; } set { SetValue(ref _dteToDate, value, nameof(dteToDate)); } }
        /// <summary>
        /// IsPeriaod is kept under that spelling. Since nameof passes it unchanged, anything
        /// binding by name must match it.
        /// </summary>
        private bool _IsPeriaod; public bool IsPeriaod { get { return _IsPeriaod; } set { SetValue(ref _IsPeriaod, value, nameof(IsPeriaod)); } }
        /// <summary>
        /// nPendingPeriod is an int day count. Nothing here checks it against the date range or
        /// rejects zero or negative values.
        /// </summary>
        private int _nPendingPeriod; public int nPendingPeriod { get { return _nPendingPeriod; } set { SetValue(ref _nPendingPeriod, value, nameof(nPendingPeriod)); } }
        /// <summary>
        /// CISMINOR and CMINOR are separate strings, and the class does not derive one from the
        /// other.
        /// </summary>
        private string _CISMINOR; public string CISMINOR { get { return _CISMINOR; } set { SetValue(ref _CISMINOR, value, nameof(CISMINOR)); } }
        private WindowType _VWindowType; public WindowType VWindowType { get { return _VWindowType; } set { SetValue(ref _VWindowType, value, nameof(VWindowType)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// DMINORDATEOFBIRTH and MAJORDOB are non-nullable, so a date that was never set reads
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DMINORDATEOFBIRTH; public DateTime DMINORDATEOFBIRTH { get { return _DMINORDATEOFBIRTH; } set { SetValue(ref _DMINORDATEOFBIRTH, value, nameof(DMINORDATEOFBIRTH)); } }
        private string _CMINOR; public string CMINOR { get { return _CMINOR; } set { SetValue(ref _CMINOR, value, nameof(CMINOR)); } }
        private DateTime _MAJORDOB; public DateTime MAJORDOB { get { return _MAJORDOB; } set { SetValue(ref _MAJORDOB, value, nameof(MAJORDOB)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// YEARS, MNTHS and DAYS are separate ints that the caller sets; the class does not compute
        /// them from the birth date. An age of 10 years 3 months 5 days needs all three filled in
        /// as 10, 3 and 5.
        /// </summary>
        private int _YEARS; public int YEARS { get { return _YEARS; } set { SetValue(ref _YEARS, value, nameof(YEARS)); } }
        private int _MNTHS; public int MNTHS { get { return _MNTHS; } set { SetValue(ref _MNTHS, value, nameof(MNTHS)); } }
        private int _DAYS; public int DAYS { get { return _DAYS; } set { SetValue(ref _DAYS, value, nameof(DAYS)); } }
    }
}
