/*
 * One holder of an active or inactive ISIN (client, ISIN, DP status, value, ledger balance) and
 * the filter the DAL reads. Every value goes through SetValue.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Through ReportBaseSC, the same object serves as filter and as row, so members set for one
    /// use stay visible in the other.
    /// </summary>
    public class ActiveInactiveISINHolderReportSC : ReportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The DP status is held as description text, not a code, so any filter on it compares
        /// strings.
        /// </summary>
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        /// <summary>
        /// NISINVALUE and NLEDGERBALAMT are separate doubles; neither is derived from the other
        /// here.
        /// </summary>
        private double _NISINVALUE; public double NISINVALUE { get { return _NISINVALUE; } set { SetValue(ref _NISINVALUE, value, nameof(NISINVALUE)); } }
        private double _NLEDGERBALAMT; public double NLEDGERBALAMT { get { return _NLEDGERBALAMT; } set { SetValue(ref _NLEDGERBALAMT, value, nameof(NLEDGERBALAMT)); } }
        /// <summary>
        /// DDATE is a DateTime, so an unset date is DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DDATE; public DateTime DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
    }
}
