/*
 * The Holding Pattern report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Filter for the Holding Pattern report that adds a window type, a zoom holding type, a Type
    /// string, a closing-rate switch, and exchange and CISINID filters to ReportBaseSC.
    /// </summary>
    public class ReportHoldingPatternParamSC : ReportBaseSC
    {
        private WindowType _CurrWindowType; public WindowType CurrWindowType { get { return _CurrWindowType; } set { SetValue(ref _CurrWindowType, value, nameof(CurrWindowType)); } }
        /// <summary>
        /// nHoldtypeforzoom is a long, so an int such as ReportHoldingPatternSC.NHOLDINGTYPE
        /// converts to it implicitly, while converting back needs a cast.
        /// </summary>
        private long _nHoldtypeforzoom; public long nHoldtypeforzoom { get { return _nHoldtypeforzoom; } set { SetValue(ref _nHoldtypeforzoom, value, nameof(nHoldtypeforzoom)); } }
        private string _Type; public string Type { get { return _Type; } set { SetValue(ref _Type, value, nameof(Type)); } }
        private bool _IsNewClosingRate; public bool IsNewClosingRate { get { return _IsNewClosingRate; } set { SetValue(ref _IsNewClosingRate, value, nameof(IsNewClosingRate)); } }
        /// <summary>
        /// NEXCHANGEID holds text, unlike the int NCMBEXCHANGE on ReportMakerCheckerParamSC.
        /// </summary>
        private string _NEXCHANGEID; public string NEXCHANGEID { get { return _NEXCHANGEID; } set { SetValue(ref _NEXCHANGEID, value, nameof(NEXCHANGEID)); } }
        private string _CISINID; public string CISINID { get { return _CISINID; } set { SetValue(ref _CISINID, value, nameof(CISINID)); } }
    }
}
