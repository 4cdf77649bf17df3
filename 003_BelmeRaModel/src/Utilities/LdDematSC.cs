/*
 * One demat request as the depository and the back office (LD) hold it. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// Fields without the LD prefix and fields with it sit side by side, so one row carries both
    /// views of the same request. Nothing in this class compares the two; each setter only passes
    /// its value and nameof the property to SetValue.
    /// </summary>
    public class LdDematSC : ModelBase<LdDematSC>
    {
        /// <summary>
        /// A non-nullable DateTime, so a row whose date was never set holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        /// <summary>
        /// The serial number is a long.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NDPID is a long, while the back-office CLDCOUNTERDPID is a string, so matching the two
        /// needs a conversion.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CCOUNTERBOID; public string CCOUNTERBOID { get { return _CCOUNTERBOID; } set { SetValue(ref _CCOUNTERBOID, value, nameof(CCOUNTERBOID)); } }
        /// <summary>
        /// The quantity is a double, so equality tests against NLDQUANTITY are floating-point
        /// comparisons.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// The back-office execution date, which is also DateTime.MinValue when left unset.
        /// </summary>
        private DateTime _DLDEXECUTIONDATE; public DateTime DLDEXECUTIONDATE { get { return _DLDEXECUTIONDATE; } set { SetValue(ref _DLDEXECUTIONDATE, value, nameof(DLDEXECUTIONDATE)); } }
        private string _CLDISINCODE; public string CLDISINCODE { get { return _CLDISINCODE; } set { SetValue(ref _CLDISINCODE, value, nameof(CLDISINCODE)); } }
        private string _CLDCOUNTERDPID; public string CLDCOUNTERDPID { get { return _CLDCOUNTERDPID; } set { SetValue(ref _CLDCOUNTERDPID, value, nameof(CLDCOUNTERDPID)); } }
        /// <summary>
        /// The back-office counter BO id, a string like CCOUNTERBOID.
        /// </summary>
        private string _CLDCOUNTERBOID; public string CLDCOUNTERBOID { get { return _CLDCOUNTERBOID; } set { SetValue(ref _CLDCOUNTERBOID, value, nameof(CLDCOUNTERBOID)); } }
        private double _NLDQUANTITY; public double NLDQUANTITY { get { return _NLDQUANTITY; } set { SetValue(ref _NLDQUANTITY, value, nameof(NLDQUANTITY)); } }
    }
}
