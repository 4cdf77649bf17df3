/*
 * One alert status and its description, as the alert summary lists them.
 */
namespace BelmeRa.Model.InspectionReports
{
    public class AlertDtlsSC : ModelBase<AlertDtlsSC>
    {
        private int _NALERTSTATUS; public int NALERTSTATUS { get { return _NALERTSTATUS; } set { SetValue(ref _NALERTSTATUS, value, nameof(NALERTSTATUS)); } }
        private string _CALERTSTATUSDESC; public string CALERTSTATUSDESC { get { return _CALERTSTATUSDESC; } set { SetValue(ref _CALERTSTATUSDESC, value, nameof(CALERTSTATUSDESC)); } }
    }
}
