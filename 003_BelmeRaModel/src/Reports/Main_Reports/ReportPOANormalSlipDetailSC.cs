/*
 * One slip offered by the POA instruction list: serial numbers, instruction reference and status flag.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// CSERIALNO and CSERIALNO2 are two independent serials kept as text, so "10" and "010" are
    /// different values.
    /// </summary>
    public class ReportPOANormalSlipDetailSC : ModelBase<ReportPOANormalSlipDetailSC>
    {
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CSERIALNO2; public string CSERIALNO2 { get { return _CSERIALNO2; } set { SetValue(ref _CSERIALNO2, value, nameof(CSERIALNO2)); } }
        private string _CINSTRUCTIONREFERENCENO; public string CINSTRUCTIONREFERENCENO { get { return _CINSTRUCTIONREFERENCENO; } set { SetValue(ref _CINSTRUCTIONREFERENCENO, value, nameof(CINSTRUCTIONREFERENCENO)); } }
        /// <summary>
        /// Free text; the allowed flag values are not defined here.
        /// </summary>
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
    }
}
