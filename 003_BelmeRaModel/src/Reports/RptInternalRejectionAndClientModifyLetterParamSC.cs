/*
 * Filter of the internal rejection and client modification letters: on top of the report base
 * (firm, dates, client range by code, name or UDS list, sort order, output type), the DRF or
 * request number range, the instruction (file) type and whether online modifications are listed.
 */

namespace BelmeRa.Model.Reports
{
    public class RptInternalRejectionAndClientModifyLetterParamSC : ReportBaseSC
    {
        private string _SelectionFrom; public string SelectionFrom { get { return _SelectionFrom; } set { SetValue(ref _SelectionFrom, value, nameof(SelectionFrom)); } }
        private string _SelectionTo; public string SelectionTo { get { return _SelectionTo; } set { SetValue(ref _SelectionTo, value, nameof(SelectionTo)); } }
        private int _nInstId; public int nInstId { get { return _nInstId; } set { SetValue(ref _nInstId, value, nameof(nInstId)); } }
        private string _IsOnlineModify; public string IsOnlineModify { get { return _IsOnlineModify; } set { SetValue(ref _IsOnlineModify, value, nameof(IsOnlineModify)); } }
    }
}
