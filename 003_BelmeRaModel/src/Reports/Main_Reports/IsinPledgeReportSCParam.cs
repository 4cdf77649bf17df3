/*
 * Filters of the ISIN pledge report; the report base filters are all it needs.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    public class IsinPledgeReportSCParam : ReportBaseSC
    {
    }
}
