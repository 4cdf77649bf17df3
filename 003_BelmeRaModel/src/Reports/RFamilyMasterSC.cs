/*
 * Filters of the family master report: the user-defined family list and the sort.
 */
namespace BelmeRa.Model.Reports
{
    public class RFamilyMasterSC : ReportBaseSC
    {
        private string _CudsFAMILY; public string CudsFAMILY { get { return _CudsFAMILY; } set { SetValue(ref _CudsFAMILY, value, nameof(CudsFAMILY)); } }
        private string _CSORT; public string CSORT { get { return _CSORT; } set { SetValue(ref _CSORT, value, nameof(CSORT)); } }
    }
}
