/*
 * Filters of the FIU alerts: the alert option, and the period in days or the substantial
 * percentage it is run with.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.InspectionReports
{
    public class CDSLFIUAlertsParamSC : ReportBaseSC
    {
        private string _CTRANOPTION; public string CTRANOPTION { get { return _CTRANOPTION; } set { SetValue(ref _CTRANOPTION, value, nameof(CTRANOPTION)); } }
        private double _NPERIOD; public double NPERIOD { get { return _NPERIOD; } set { SetValue(ref _NPERIOD, value, nameof(NPERIOD)); } }
        private double _NSUBSTANTIALPERCENT; public double NSUBSTANTIALPERCENT { get { return _NSUBSTANTIALPERCENT; } set { SetValue(ref _NSUBSTANTIALPERCENT, value, nameof(NSUBSTANTIALPERCENT)); } }
    }
}
