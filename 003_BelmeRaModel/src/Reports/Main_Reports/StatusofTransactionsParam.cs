/*
 * Filters of the status of transactions report: file type, date status choice and reconciliation status.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    public class StatusofTransactionsParam : ReportBaseSC
    {
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private int _CHKDATESTATUS; public int CHKDATESTATUS { get { return _CHKDATESTATUS; } set { SetValue(ref _CHKDATESTATUS, value, nameof(CHKDATESTATUS)); } }
        private int _NRECOSTATUS; public int NRECOSTATUS { get { return _NRECOSTATUS; } set { SetValue(ref _NRECOSTATUS, value, nameof(NRECOSTATUS)); } }
    }
}
