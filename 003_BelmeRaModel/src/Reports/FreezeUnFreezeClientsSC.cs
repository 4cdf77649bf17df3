/*
 * Filters of the freeze/unfreeze clients report; the report base filters (firm, branch, dates) are all it needs.
 */
namespace BelmeRa.Model.Reports
{
    public class FreezeUnFreezeClientsSC : ReportBaseSC
    {
    }
}
