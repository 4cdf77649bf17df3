/*
 * Filters of the status of transactions report: file type, date status choice, reconciliation status,
 * the end-of-day view chosen (CHKREPORTSTATUS 1: detail) and the window that asks.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    public class StatusofTransactionsParam : ReportBaseSC
    {
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private int _CHKDATESTATUS; public int CHKDATESTATUS { get { return _CHKDATESTATUS; } set { SetValue(ref _CHKDATESTATUS, value, nameof(CHKDATESTATUS)); } }
        private int _NRECOSTATUS; public int NRECOSTATUS { get { return _NRECOSTATUS; } set { SetValue(ref _NRECOSTATUS, value, nameof(NRECOSTATUS)); } }
        private int _CHKREPORTSTATUS; public int CHKREPORTSTATUS { get { return _CHKREPORTSTATUS; } set { SetValue(ref _CHKREPORTSTATUS, value, nameof(CHKREPORTSTATUS)); } }
        private WindowType _CURRWINDOWTYPE; public WindowType CURRWINDOWTYPE { get { return _CURRWINDOWTYPE; } set { SetValue(ref _CURRWINDOWTYPE, value, nameof(CURRWINDOWTYPE)); } }
    }
}
