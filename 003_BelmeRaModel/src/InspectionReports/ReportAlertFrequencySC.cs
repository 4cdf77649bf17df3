/*
 * One alert frequency of the alert lookups, and whether it is the default.
 */
namespace BelmeRa.Model.InspectionReports
{
    /// <summary>
    /// A lookup row for alert frequency, built on ModelBase&lt;ReportAlertFrequencySC&gt;. Each
    /// setter goes through SetValue with its nameof name.
    /// </summary>
    public class ReportAlertFrequencySC : ModelBase<ReportAlertFrequencySC>
    {
        private string _CALERTFREQUENCYDESC; public string CALERTFREQUENCYDESC { get { return _CALERTFREQUENCYDESC; } set { SetValue(ref _CALERTFREQUENCYDESC, value, nameof(CALERTFREQUENCYDESC)); } }
        /// <summary>
        /// The frequency is a double.
        /// </summary>
        private double _NALERTFREQUENCY; public double NALERTFREQUENCY { get { return _NALERTFREQUENCY; } set { SetValue(ref _NALERTFREQUENCY, value, nameof(NALERTFREQUENCY)); } }
        /// <summary>
        /// CDEFAULT is a string, not a bool, and this class does not interpret it.
        /// </summary>
        private string _CDEFAULT; public string CDEFAULT { get { return _CDEFAULT; } set { SetValue(ref _CDEFAULT, value, nameof(CDEFAULT)); } }
    }
}
