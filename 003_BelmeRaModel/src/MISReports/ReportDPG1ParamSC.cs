/*
 * The DPG1 report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportDPG1ParamSC : ReportBaseSC
    {
    }
}
