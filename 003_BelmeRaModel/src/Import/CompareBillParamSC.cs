/*
 * The bill and transaction comparison filter: file and transaction codes, on top of the common
 * report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.Import
{
    public class CompareBillParamSC : ReportBaseSC
    {
        private string _CFILECODE; public string CFILECODE { get { return _CFILECODE; } set { SetValue(ref _CFILECODE, value, nameof(CFILECODE)); } }
        private string _CTRANSCODE; public string CTRANSCODE { get { return _CTRANSCODE; } set { SetValue(ref _CTRANSCODE, value, nameof(CTRANSCODE)); } }
    }
}
