/*
 * Filters of the rejection report: which rejection is listed and the instruction type.
 */
namespace BelmeRa.Model.Reports
{
    public class RejectionReportParamSC : ReportBaseSC
    {
        private string _CREJECTIONOPTION; public string CREJECTIONOPTION { get { return _CREJECTIONOPTION; } set { SetValue(ref _CREJECTIONOPTION, value, nameof(CREJECTIONOPTION)); } }
        private int _NINSTYPE; public int NINSTYPE { get { return _NINSTYPE; } set { SetValue(ref _NINSTYPE, value, nameof(NINSTYPE)); } }
    }
}
