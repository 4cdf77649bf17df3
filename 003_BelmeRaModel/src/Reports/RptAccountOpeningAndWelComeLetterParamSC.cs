/*
 * Filters of the account opening and welcome letters: client status, whether held POA accounts are included and whether the modify date is used.
 */
namespace BelmeRa.Model.Reports
{
    public class RptAccountOpeningAndWelComeLetterParamSC : ReportBaseSC
    {
        private string _CDPSTATUS; public string CDPSTATUS { get { return _CDPSTATUS; } set { SetValue(ref _CDPSTATUS, value, nameof(CDPSTATUS)); } }
        private bool _IsIIHoldPoa; public bool IsIIHoldPoa { get { return _IsIIHoldPoa; } set { SetValue(ref _IsIIHoldPoa, value, nameof(IsIIHoldPoa)); } }
        private bool _IsModifyDate; public bool IsModifyDate { get { return _IsModifyDate; } set { SetValue(ref _IsModifyDate, value, nameof(IsModifyDate)); } }
    }
}
