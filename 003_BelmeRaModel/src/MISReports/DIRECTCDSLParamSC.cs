/*
 * The DIRECTCDSL report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A filter type that adds four options to ReportBaseSC: one bool that defaults to false, two
    /// ints that default to zero, and the string cTranoption, which is null until set.
    /// </summary>
    public class DIRECTCDSLParamSC : ReportBaseSC
    {
        private bool _ISDIRECTCDSL; public bool ISDIRECTCDSL { get { return _ISDIRECTCDSL; } set { SetValue(ref _ISDIRECTCDSL, value, nameof(ISDIRECTCDSL)); } }
        private int _nModeOption; public int nModeOption { get { return _nModeOption; } set { SetValue(ref _nModeOption, value, nameof(nModeOption)); } }
        private string _cTranoption; public string cTranoption { get { return _cTranoption; } set { SetValue(ref _cTranoption, value, nameof(cTranoption)); } }
        /// <summary>
        /// nSortorder is a plain int, so an unset sort order reads zero.
        /// </summary>
        private int _nSortorder; public int nSortorder { get { return _nSortorder; } set { SetValue(ref _nSortorder, value, nameof(nSortorder)); } }
    }
}
