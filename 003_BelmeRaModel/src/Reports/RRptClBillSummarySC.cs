/*
 * A report model that adds nothing to ReportBaseSC.
 */
namespace BelmeRa.Model.Reports
{
    public class RRptClBillSummarySC : ReportBaseSC
    {
    }
}
