/*
 * Filters of the bank reconciliation report: the report base filters plus the reconciliation date and the selected DP.
 */
using System;

namespace BelmeRa.Model.Reports
{
    public class BankReconcilationReportParamSC : ReportBaseSC
    {
        private DateTime _DRECONCILATIONASON; public DateTime DRECONCILATIONASON { get { return _DRECONCILATIONASON; } set { SetValue(ref _DRECONCILATIONASON, value, nameof(DRECONCILATIONASON)); } }
        private long _NSELECTEDDP; public long NSELECTEDDP { get { return _NSELECTEDDP; } set { SetValue(ref _NSELECTEDDP, value, nameof(NSELECTEDDP)); } }
    }
}
