/*
 * Filters of the IPO ISIN transaction statement: whether all holdings or only IPO ISINs are listed.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    public class TransIPOISINStatementReportSCParam : ReportBaseSC
    {
        private bool _IsAllHold; public bool IsAllHold { get { return _IsAllHold; } set { SetValue(ref _IsAllHold, value, nameof(IsAllHold)); } }
        private bool _IsIPO; public bool IsIPO { get { return _IsIPO; } set { SetValue(ref _IsIPO, value, nameof(IsIPO)); } }
    }
}
