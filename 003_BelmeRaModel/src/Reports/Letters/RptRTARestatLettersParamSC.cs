/*
 * Filter of the restatement letters to RTAs: on top of the report base (firm, dates, RTA range by
 * code, name or UDS list, sort order, RTA address and transaction-number print settings), the DRN
 * number range and whether the RTA list is printed.
 */

namespace BelmeRa.Model.Reports.Letters
{
    public class RptRTARestatLettersParamSC : ReportBaseSC
    {
        private string _cDrnNoFrom; public string cDrnNoFrom { get { return _cDrnNoFrom; } set { SetValue(ref _cDrnNoFrom, value, nameof(cDrnNoFrom)); } }
        private string _cDrnNoTo; public string cDrnNoTo { get { return _cDrnNoTo; } set { SetValue(ref _cDrnNoTo, value, nameof(cDrnNoTo)); } }
        private bool _IsRTALIST; public bool IsRTALIST { get { return _IsRTALIST; } set { SetValue(ref _IsRTALIST, value, nameof(IsRTALIST)); } }
    }
}
