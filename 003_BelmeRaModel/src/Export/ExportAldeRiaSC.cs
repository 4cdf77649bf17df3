/*
 * The back-office export filter: the common report filter with nothing of its own.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.Export
{
    public class ExportAldeRiaSC : ReportBaseSC
    {
    }
}
