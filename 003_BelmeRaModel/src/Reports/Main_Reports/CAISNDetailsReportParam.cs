/*
 * Filter of the corporate-action ISIN details report: the setup-date range (DFROMDATE, DTODATE)
 * inherited from ReportBaseSC.
 */

namespace BelmeRa.Model.Reports.Main_Reports
{
    public class CAISNDetailsReportParam : ReportBaseSC
    {
    }
}
