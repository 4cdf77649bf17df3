/*
 * One alert status of the alert lookups.
 */
namespace BelmeRa.Model.InspectionReports
{
    /// <summary>
    /// A lookup row on ModelBase&lt;ReportAlertStatusSC&gt;, with setters forwarding to SetValue.
    /// </summary>
    public class ReportAlertStatusSC : ModelBase<ReportAlertStatusSC>
    {
        private string _CALERTSTATUSDESC; public string CALERTSTATUSDESC { get { return _CALERTSTATUSDESC; } set { SetValue(ref _CALERTSTATUSDESC, value, nameof(CALERTSTATUSDESC)); } }
        /// <summary>
        /// NALERTSTATUS is a double here but an int in AlertDtlsSC. Copying from this class to that
        /// one needs an explicit cast.
        /// </summary>
        private double _NALERTSTATUS; public double NALERTSTATUS { get { return _NALERTSTATUS; } set { SetValue(ref _NALERTSTATUS, value, nameof(NALERTSTATUS)); } }
    }
}
