/*
 * One bill summary row of a global bill, kept per client account.
 */
namespace BelmeRa.Model.Reports
{
    public class ReportGlobalSummarySC : ModelBase<ReportGlobalSummarySC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
    }
}
