/*
 * The filter of a report that ClientOpenCloseBLL reads, on top of the common report filter.
 */

namespace BelmeRa.Model.MISReports
{
    public class ClientDormantAccountParam : BelmeRa.Model.Reports.ReportBaseSC
    {
        private int _NOPTION; public int NOPTION { get { return _NOPTION; } set { SetValue(ref _NOPTION, value, nameof(NOPTION)); } }
        private bool _BISACTIVE; public bool BISACTIVE { get { return _BISACTIVE; } set { SetValue(ref _BISACTIVE, value, nameof(BISACTIVE)); } }
    }
}
