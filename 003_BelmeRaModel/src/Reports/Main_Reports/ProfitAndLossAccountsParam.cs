/*
 * Filters of the profit and loss statement; the report base filters (firm, financial year, period, branch) are all it needs.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    public class ProfitAndLossAccountsParam : ReportBaseSC
    {
    }
}
