/*
 * Filters of the internal rejection and client modification letters: online modification choice, selection range and instruction id.
 */
namespace BelmeRa.Model.Reports
{
    public class RptInternalRejectionAndClientModifyLetterParamSC : ReportBaseSC
    {
        private bool _IsOnlineModify; public bool IsOnlineModify { get { return _IsOnlineModify; } set { SetValue(ref _IsOnlineModify, value, nameof(IsOnlineModify)); } }
        private string _SelectionFrom; public string SelectionFrom { get { return _SelectionFrom; } set { SetValue(ref _SelectionFrom, value, nameof(SelectionFrom)); } }
        private string _SelectionTo; public string SelectionTo { get { return _SelectionTo; } set { SetValue(ref _SelectionTo, value, nameof(SelectionTo)); } }
        private int _nInstId; public int nInstId { get { return _nInstId; } set { SetValue(ref _nInstId, value, nameof(nInstId)); } }
    }
}
