/*
 * The Amc Refund report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportAmcRefundParamSC : ReportBaseSC
    {
    }
}
