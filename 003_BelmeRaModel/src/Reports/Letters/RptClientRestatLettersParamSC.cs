/*
 * Filter of the client restatement setup and rejection letters: on top of the report base (firm,
 * dates, client range by code, name or UDS list, sort order), the DRN number range, the DRF numbers
 * listed and whether the rejection date is used.
 */

namespace BelmeRa.Model.Reports.Letters
{
    public class RptClientRestatLettersParamSC : ReportBaseSC
    {
        private string _cDrnNoFrom; public string cDrnNoFrom { get { return _cDrnNoFrom; } set { SetValue(ref _cDrnNoFrom, value, nameof(cDrnNoFrom)); } }
        private string _cDrnNoTo; public string cDrnNoTo { get { return _cDrnNoTo; } set { SetValue(ref _cDrnNoTo, value, nameof(cDrnNoTo)); } }
        private string _CDRFSTRINGLIST; public string CDRFSTRINGLIST { get { return _CDRFSTRINGLIST; } set { SetValue(ref _CDRFSTRINGLIST, value, nameof(CDRFSTRINGLIST)); } }
        private bool _IsRejection; public bool IsRejection { get { return _IsRejection; } set { SetValue(ref _IsRejection, value, nameof(IsRejection)); } }
    }
}
