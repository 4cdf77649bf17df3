/*
 * One pledgor and ISIN of the margin re-pledge hold report: re-pledged, un-re-pledged, confiscated, available, external and hold quantities and the difference.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// This row has the same quantity columns as the re-pledge detail row, without the sequence or
    /// pledgee fields, plus nextreplqty, nRePlHoldqty and NTOTDIFF. Its setters go through SetValue
    /// from ModelBase&lt;MarginRePledgeHoldReportSC&gt;.
    /// </summary>
    public class MarginRePledgeHoldReportSC : ModelBase<MarginRePledgeHoldReportSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _cpledgername; public string cpledgername { get { return _cpledgername; } set { SetValue(ref _cpledgername, value, nameof(cpledgername)); } }
        /// <summary>
        /// Every quantity here is double?, so an absent figure stays null, and any + with it yields
        /// null: 30 + null is null, not 30.
        /// </summary>
        private double? _nTotRePlqty; public double? nTotRePlqty { get { return _nTotRePlqty; } set { SetValue(ref _nTotRePlqty, value, nameof(nTotRePlqty)); } }
        private double? _nTotUnRePlqty; public double? nTotUnRePlqty { get { return _nTotUnRePlqty; } set { SetValue(ref _nTotUnRePlqty, value, nameof(nTotUnRePlqty)); } }
        private double? _nTolConfRePlqty; public double? nTolConfRePlqty { get { return _nTolConfRePlqty; } set { SetValue(ref _nTolConfRePlqty, value, nameof(nTolConfRePlqty)); } }
        private double? _nAvailableRePlqty; public double? nAvailableRePlqty { get { return _nAvailableRePlqty; } set { SetValue(ref _nAvailableRePlqty, value, nameof(nAvailableRePlqty)); } }
        /// <summary>
        /// The lower-case nextreplqty is both the exact property name and the nameof string, so
        /// keep that casing in any mapping by name.
        /// </summary>
        private double? _nextreplqty; public double? nextreplqty { get { return _nextreplqty; } set { SetValue(ref _nextreplqty, value, nameof(nextreplqty)); } }
        private double? _nRePlHoldqty; public double? nRePlHoldqty { get { return _nRePlHoldqty; } set { SetValue(ref _nRePlHoldqty, value, nameof(nRePlHoldqty)); } }
        /// <summary>
        /// Like the rest, the difference is a stored value; nothing in the class recomputes it when
        /// nRePlHoldqty or the other quantities change.
        /// </summary>
        private double? _NTOTDIFF; public double? NTOTDIFF { get { return _NTOTDIFF; } set { SetValue(ref _NTOTDIFF, value, nameof(NTOTDIFF)); } }
    }
}
