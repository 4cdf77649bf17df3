/*
 * The Demat Reg report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Filter for the demat register report. All four flags are bool and default to false, so a new
    /// filter has none of the setup-date or amount criteria switched on until each is set.
    /// </summary>
    public class ReportDematRegParamSC : ReportBaseSC
    {
        private bool _IsSetupDate; public bool IsSetupDate { get { return _IsSetupDate; } set { SetValue(ref _IsSetupDate, value, nameof(IsSetupDate)); } }
        private bool _IsRejectAmtCreteria; public bool IsRejectAmtCreteria { get { return _IsRejectAmtCreteria; } set { SetValue(ref _IsRejectAmtCreteria, value, nameof(IsRejectAmtCreteria)); } }
        /// <summary>
        /// CWINTYPE is the only string option here and is null until set.
        /// </summary>
        private string _CWINTYPE; public string CWINTYPE { get { return _CWINTYPE; } set { SetValue(ref _CWINTYPE, value, nameof(CWINTYPE)); } }
        private bool _IsAcceptAmtCreteria; public bool IsAcceptAmtCreteria { get { return _IsAcceptAmtCreteria; } set { SetValue(ref _IsAcceptAmtCreteria, value, nameof(IsAcceptAmtCreteria)); } }
        private bool _IsPendingAmtCreteria; public bool IsPendingAmtCreteria { get { return _IsPendingAmtCreteria; } set { SetValue(ref _IsPendingAmtCreteria, value, nameof(IsPendingAmtCreteria)); } }
    }
}
