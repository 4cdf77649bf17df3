/*
 * Filters of the demat slip reconciliation report: the report base filters, the instruction file
 * type, the entry (instruction) mode and whether only slips with pending quantity are shown.
 */
namespace BelmeRa.Model.Reports.Main_Reports.ClientDet
{
    public class DematSlipReconciliationParam : ReportBaseSC
    {
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private int _NInstMode; public int NInstMode { get { return _NInstMode; } set { SetValue(ref _NInstMode, value, nameof(NInstMode)); } }
        private bool _chkPendingQty; public bool chkPendingQty { get { return _chkPendingQty; } set { SetValue(ref _chkPendingQty, value, nameof(chkPendingQty)); } }
    }
}
