/*
 * Filters of the trial balance: account and sub-account codes, client summary choice, whether branch entries and nil balances are included, the window and the group level drilled into.
 */
namespace BelmeRa.Model.Reports
{
    public class TrialBalanceReportParamSC : ReportBaseSC
    {
        private bool _INCLUDEBRANCHENTRY; public bool INCLUDEBRANCHENTRY { get { return _INCLUDEBRANCHENTRY; } set { SetValue(ref _INCLUDEBRANCHENTRY, value, nameof(INCLUDEBRANCHENTRY)); } }
        private bool _EXCLUDENILBALANCE; public bool EXCLUDENILBALANCE { get { return _EXCLUDENILBALANCE; } set { SetValue(ref _EXCLUDENILBALANCE, value, nameof(EXCLUDENILBALANCE)); } }
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CSUBACCOUNTCODE; public string CSUBACCOUNTCODE { get { return _CSUBACCOUNTCODE; } set { SetValue(ref _CSUBACCOUNTCODE, value, nameof(CSUBACCOUNTCODE)); } }
        private string _CCLIENTSUMMARY; public string CCLIENTSUMMARY { get { return _CCLIENTSUMMARY; } set { SetValue(ref _CCLIENTSUMMARY, value, nameof(CCLIENTSUMMARY)); } }
        private WindowType _CurrWindowType; public WindowType CurrWindowType { get { return _CurrWindowType; } set { SetValue(ref _CurrWindowType, value, nameof(CurrWindowType)); } }
        private int _nlevel; public int nlevel { get { return _nlevel; } set { SetValue(ref _nlevel, value, nameof(nlevel)); } }
    }
}
