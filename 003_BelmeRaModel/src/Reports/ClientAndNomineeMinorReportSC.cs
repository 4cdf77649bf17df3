/*
 * Filters of the minor client and minor nominee reports: date range, the pending-period choice and its length in days, and the minor flag.
 */
using System;

namespace BelmeRa.Model.Reports
{
    public class ClientAndNomineeMinorReportSC : ReportBaseSC
    {
        private DateTime _dteFromDate; public DateTime dteFromDate { get { return _dteFromDate; } set { SetValue(ref _dteFromDate, value, nameof(dteFromDate)); } }
        private DateTime _dteToDate; public DateTime dteToDate { get { return _dteToDate; } set { SetValue(ref _dteToDate, value, nameof(dteToDate)); } }
        private bool _IsPeriaod; public bool IsPeriaod { get { return _IsPeriaod; } set { SetValue(ref _IsPeriaod, value, nameof(IsPeriaod)); } }
        private int _nPendingPeriod; public int nPendingPeriod { get { return _nPendingPeriod; } set { SetValue(ref _nPendingPeriod, value, nameof(nPendingPeriod)); } }
        private string _CISMINOR; public string CISMINOR { get { return _CISMINOR; } set { SetValue(ref _CISMINOR, value, nameof(CISMINOR)); } }
    }
}
