/*
 * Filters of the cash/bank and journal voucher registers: the report base filters plus the journal voucher number range and its filter text, and the window (cash/bank or journal register).
 */
namespace BelmeRa.Model.Reports
{
    public class CashBankAndJVRegisterReportParam : ReportBaseSC
    {
        private string _CJVFROMNO; public string CJVFROMNO { get { return _CJVFROMNO; } set { SetValue(ref _CJVFROMNO, value, nameof(CJVFROMNO)); } }
        private string _CJVTONO; public string CJVTONO { get { return _CJVTONO; } set { SetValue(ref _CJVTONO, value, nameof(CJVTONO)); } }
        private string _CJVFILTERDETAILS; public string CJVFILTERDETAILS { get { return _CJVFILTERDETAILS; } set { SetValue(ref _CJVFILTERDETAILS, value, nameof(CJVFILTERDETAILS)); } }
        private WindowType _CurrWindowType; public WindowType CurrWindowType { get { return _CurrWindowType; } set { SetValue(ref _CurrWindowType, value, nameof(CurrWindowType)); } }
    }
}
