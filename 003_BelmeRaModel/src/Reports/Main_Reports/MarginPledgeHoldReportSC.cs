/*
 * One pledgor and ISIN of the margin pledge hold report: available, MTF, normal and hold pledge quantities and the difference.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// The class holds properties only; each setter routes through SetValue from
    /// ModelBase&lt;MarginPledgeHoldReportSC&gt; with the property's nameof name, and there is no
    /// other logic.
    /// </summary>
    public class MarginPledgeHoldReportSC : ModelBase<MarginPledgeHoldReportSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _cclientname; public string cclientname { get { return _cclientname; } set { SetValue(ref _cclientname, value, nameof(cclientname)); } }
        /// <summary>
        /// All four quantities are double?, so a missing quantity stays null. Adding them with +
        /// gives null if any one is null: 50 + null is null, not 50.
        /// </summary>
        private double? _NAVAILABLEPLQTY; public double? NAVAILABLEPLQTY { get { return _NAVAILABLEPLQTY; } set { SetValue(ref _NAVAILABLEPLQTY, value, nameof(NAVAILABLEPLQTY)); } }
        private double? _NMTFPLEDGEQTY; public double? NMTFPLEDGEQTY { get { return _NMTFPLEDGEQTY; } set { SetValue(ref _NMTFPLEDGEQTY, value, nameof(NMTFPLEDGEQTY)); } }
        private double? _NNORMALPLEDGEQTY; public double? NNORMALPLEDGEQTY { get { return _NNORMALPLEDGEQTY; } set { SetValue(ref _NNORMALPLEDGEQTY, value, nameof(NNORMALPLEDGEQTY)); } }
        private double? _NHOLDPLEDGEQTY; public double? NHOLDPLEDGEQTY { get { return _NHOLDPLEDGEQTY; } set { SetValue(ref _NHOLDPLEDGEQTY, value, nameof(NHOLDPLEDGEQTY)); } }
        /// <summary>
        /// NTOTDIFF is stored, not computed. The class never derives it from the other quantities,
        /// so it matches them only if the filler made it so.
        /// </summary>
        private double? _NTOTDIFF; public double? NTOTDIFF { get { return _NTOTDIFF; } set { SetValue(ref _NTOTDIFF, value, nameof(NTOTDIFF)); } }
    }
}
