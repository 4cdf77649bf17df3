/*
 * Filters of the BO setup master report: the report base filters plus the minor flag.
 */
namespace BelmeRa.Model.Reports
{
    public class RBoSetupMasterSC : ReportBaseSC
    {
        private string _CISMINOR; public string CISMINOR { get { return _CISMINOR; } set { SetValue(ref _CISMINOR, value, nameof(CISMINOR)); } }
    }
}
