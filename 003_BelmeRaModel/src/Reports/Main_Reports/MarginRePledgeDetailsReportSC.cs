/*
 * One margin re-pledge of the re-pledge detail report: ISIN, pledgor and pledgee, UCC, sequences and the re-pledge quantities.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Each setter passes its backing field, the value and its nameof name to SetValue from
    /// ModelBase&lt;MarginRePledgeDetailsReportSC&gt;, and each getter returns the field as stored.
    /// </summary>
    public class MarginRePledgeDetailsReportSC : ModelBase<MarginRePledgeDetailsReportSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        /// <summary>
        /// Mixed casing, as in cpledgername and nTotRePlqty, is part of both the property names and
        /// the nameof strings, so any mapping by name must use them as written.
        /// </summary>
        private string _cpledgername; public string cpledgername { get { return _cpledgername; } set { SetValue(ref _cpledgername, value, nameof(cpledgername)); } }
        /// <summary>
        /// Both sequence numbers are longs that default to 0 when unset, and the class does not tie
        /// NMPSEQUENCENO to NPLEDGESEQUENCENO.
        /// </summary>
        private long _NMPSEQUENCENO; public long NMPSEQUENCENO { get { return _NMPSEQUENCENO; } set { SetValue(ref _NMPSEQUENCENO, value, nameof(NMPSEQUENCENO)); } }
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        /// <summary>
        /// The re-pledge quantities are double?, keeping null apart from 0. nAvailableRePlqty is
        /// stored rather than worked out from the other three: with 100 re-pledged and 40
        /// un-re-pledged, it holds whatever value was set.
        /// </summary>
        private double? _nTotRePlqty; public double? nTotRePlqty { get { return _nTotRePlqty; } set { SetValue(ref _nTotRePlqty, value, nameof(nTotRePlqty)); } }
        private double? _nTotUnRePlqty; public double? nTotUnRePlqty { get { return _nTotUnRePlqty; } set { SetValue(ref _nTotUnRePlqty, value, nameof(nTotUnRePlqty)); } }
        private double? _nTolConfRePlqty; public double? nTolConfRePlqty { get { return _nTolConfRePlqty; } set { SetValue(ref _nTolConfRePlqty, value, nameof(nTolConfRePlqty)); } }
        private double? _nAvailableRePlqty; public double? nAvailableRePlqty { get { return _nAvailableRePlqty; } set { SetValue(ref _nAvailableRePlqty, value, nameof(nAvailableRePlqty)); } }
    }
}
