/*
 * Filters of the pledge and unpledge setup letters: serial number range and sort.
 */
namespace BelmeRa.Model.Reports
{
    public class RptPledgeLettersParamSC : ReportBaseSC
    {
        private string _cSerialNoFrom; public string cSerialNoFrom { get { return _cSerialNoFrom; } set { SetValue(ref _cSerialNoFrom, value, nameof(cSerialNoFrom)); } }
        private string _cSerialNoTo; public string cSerialNoTo { get { return _cSerialNoTo; } set { SetValue(ref _cSerialNoTo, value, nameof(cSerialNoTo)); } }
        private string _cSortAplha; public string cSortAplha { get { return _cSortAplha; } set { SetValue(ref _cSortAplha, value, nameof(cSortAplha)); } }
    }
}
