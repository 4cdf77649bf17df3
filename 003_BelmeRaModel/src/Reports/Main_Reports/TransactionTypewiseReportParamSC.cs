/*
 * Filter of the transaction-type-wise report: on top of the report base (firm, dates, code, branch,
 * family and group ranges), one client, the comma-separated transaction types and the debit/credit
 * choice (A for both).
 */

namespace BelmeRa.Model.Reports.Main_Reports
{
    public class TransactionTypewiseReportParamSC : ReportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CTRANSACTIONTYPE; public string CTRANSACTIONTYPE { get { return _CTRANSACTIONTYPE; } set { SetValue(ref _CTRANSACTIONTYPE, value, nameof(CTRANSACTIONTYPE)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
    }
}
