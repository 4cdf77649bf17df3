/*
 * Filters of the voucher series master report; the report base filters are all it needs.
 */
namespace BelmeRa.Model.Reports
{
    public class RVoucherSeriesSC : ReportBaseSC
    {
    }
}
