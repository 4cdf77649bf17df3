/*
 * One remissier's refund total on the remissier refund report.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Each setter hands its backing field by reference to the base class's SetValue, together with
    /// the name that nameof gives. The field changes only through that call, and the name string
    /// cannot drift from the property it names.
    /// </summary>
    public class ReportRemissierRefundSC : ModelBase<ReportRemissierRefundSC>
    {
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        /// <summary>
        /// CREMISSIERCODE, like the client and group codes above it, is text, so it compares and
        /// sorts as a string rather than as a number.
        /// </summary>
        private string _CREMISSIERCODE; public string CREMISSIERCODE { get { return _CREMISSIERCODE; } set { SetValue(ref _CREMISSIERCODE, value, nameof(CREMISSIERCODE)); } }
        /// <summary>
        /// The eleven charge amounts from NAMC to NUNPLEDGE are all double?, so each can be null as
        /// well as 0. Code that adds them must deal with null, because in C# a number plus null
        /// gives null: 5.0 plus a null NDEMAT is null, not 5.0.
        /// </summary>
        private double? _NAMC; public double? NAMC { get { return _NAMC; } set { SetValue(ref _NAMC, value, nameof(NAMC)); } }
        private double? _NDEMAT; public double? NDEMAT { get { return _NDEMAT; } set { SetValue(ref _NDEMAT, value, nameof(NDEMAT)); } }
        private double? _NEARLYPAYIN; public double? NEARLYPAYIN { get { return _NEARLYPAYIN; } set { SetValue(ref _NEARLYPAYIN, value, nameof(NEARLYPAYIN)); } }
        /// <summary>
        /// NFIRMNUMBER sits among the amounts but is a non-nullable int, so it reads 0 when unset
        /// and is never null.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private double? _NINTERDP; public double? NINTERDP { get { return _NINTERDP; } set { SetValue(ref _NINTERDP, value, nameof(NINTERDP)); } }
        private double? _NNSCCL; public double? NNSCCL { get { return _NNSCCL; } set { SetValue(ref _NNSCCL, value, nameof(NNSCCL)); } }
        private double? _NOFFMARKET; public double? NOFFMARKET { get { return _NOFFMARKET; } set { SetValue(ref _NOFFMARKET, value, nameof(NOFFMARKET)); } }
        private double? _NONMARKET; public double? NONMARKET { get { return _NONMARKET; } set { SetValue(ref _NONMARKET, value, nameof(NONMARKET)); } }
        private double? _NOVERDUE; public double? NOVERDUE { get { return _NOVERDUE; } set { SetValue(ref _NOVERDUE, value, nameof(NOVERDUE)); } }
        private double? _NPLEDGE; public double? NPLEDGE { get { return _NPLEDGE; } set { SetValue(ref _NPLEDGE, value, nameof(NPLEDGE)); } }
        private double? _NREMAT; public double? NREMAT { get { return _NREMAT; } set { SetValue(ref _NREMAT, value, nameof(NREMAT)); } }
        private double? _NUNPLEDGE; public double? NUNPLEDGE { get { return _NUNPLEDGE; } set { SetValue(ref _NUNPLEDGE, value, nameof(NUNPLEDGE)); } }
    }
}
