/*
 * The High Value report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportHighValueParamSC : ReportBaseSC
    {
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private bool _ISTRANSACTION; public bool ISTRANSACTION { get { return _ISTRANSACTION; } set { SetValue(ref _ISTRANSACTION, value, nameof(ISTRANSACTION)); } }
        private double _NHIGHVALUE; public double NHIGHVALUE { get { return _NHIGHVALUE; } set { SetValue(ref _NHIGHVALUE, value, nameof(NHIGHVALUE)); } }
    }
}
