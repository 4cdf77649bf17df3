/*
 * Filters of the ISIN, branch and family holding reports: ISIN, client, exchange, holding type and the detail, IPO and pledgee choices.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Deriving from ReportBaseSC, these fields are added on top of the shared report filters.
    /// </summary>
    public class IsinBranchFamilyHoldParamSC : ReportBaseSC
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CCLIENTID; public string CCLIENTID { get { return _CCLIENTID; } set { SetValue(ref _CCLIENTID, value, nameof(CCLIENTID)); } }
        /// <summary>
        /// IsDetails, IsIPOHold and p_bShowPledgeeHolding default to false, so each of the three
        /// choices stays off until set.
        /// </summary>
        private bool _IsDetails; public bool IsDetails { get { return _IsDetails; } set { SetValue(ref _IsDetails, value, nameof(IsDetails)); } }
        /// <summary>
        /// An unset exchange choice reads as 0.
        /// </summary>
        private int _NCMBEXCHANGE; public int NCMBEXCHANGE { get { return _NCMBEXCHANGE; } set { SetValue(ref _NCMBEXCHANGE, value, nameof(NCMBEXCHANGE)); } }
        /// <summary>
        /// Inside this class the simple name Type binds to this property, so System.Type has to be
        /// written in full here. This string and CHoldingtypeDescription are set separately, and
        /// nothing keeps them in step.
        /// </summary>
        private string _Type; public string Type { get { return _Type; } set { SetValue(ref _Type, value, nameof(Type)); } }
        private bool _IsIPOHold; public bool IsIPOHold { get { return _IsIPOHold; } set { SetValue(ref _IsIPOHold, value, nameof(IsIPOHold)); } }
        private bool _p_bShowPledgeeHolding; public bool p_bShowPledgeeHolding { get { return _p_bShowPledgeeHolding; } set { SetValue(ref _p_bShowPledgeeHolding, value, nameof(p_bShowPledgeeHolding)); } }
        private string _CHoldingtypeDescription; public string CHoldingtypeDescription { get { return _CHoldingtypeDescription; } set { SetValue(ref _CHoldingtypeDescription, value, nameof(CHoldingtypeDescription)); } }
    }
}
