/*
 * The Instruction Scan Image report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class InstructionScanImageParamSC : ReportBaseSC
    {
        private int _nFiletype; public int nFiletype { get { return _nFiletype; } set { SetValue(ref _nFiletype, value, nameof(nFiletype)); } }
        private bool _vIsissue; public bool vIsissue { get { return _vIsissue; } set { SetValue(ref _vIsissue, value, nameof(vIsissue)); } }
    }
}
