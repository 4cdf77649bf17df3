/*
 * Inherits everything from ReportBaseSC and adds no members.
 */
namespace BelmeRa.Model.Reports
{
    public class RRptClPledgeDetSC : ReportBaseSC
    {
    }
}
