/*
 * One slip of the demat slip reconciliation detail: client, ISIN, issue, quantity and values.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports.ClientDet
{
    /// <summary>
    /// This class uses the same SetValue property pattern as the other rows, with nameof passing
    /// each property's name.
    /// </summary>
    public class DematSlipReconciliationDetailSC : ModelBase<DematSlipReconciliationDetailSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        /// <summary>
        /// NDPID is a long number, while CCLIENTBOID is text, so any leading zeros in the client id
        /// are kept.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISSUETO; public string CISSUETO { get { return _CISSUETO; } set { SetValue(ref _CISSUETO, value, nameof(CISSUETO)); } }
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        /// <summary>
        /// NASONVAL, NQTY and NTODAYVAL are ints, so the quantity and both values hold whole
        /// numbers only.
        /// </summary>
        private int _NASONVAL; public int NASONVAL { get { return _NASONVAL; } set { SetValue(ref _NASONVAL, value, nameof(NASONVAL)); } }
        private int _NQTY; public int NQTY { get { return _NQTY; } set { SetValue(ref _NQTY, value, nameof(NQTY)); } }
        /// <summary>
        /// Although it has an N prefix, NSERIALNO is a string, so sorting by it compares
        /// characters: "100" sorts before "20".
        /// </summary>
        private string _NSERIALNO; public string NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private int _NTODAYVAL; public int NTODAYVAL { get { return _NTODAYVAL; } set { SetValue(ref _NTODAYVAL, value, nameof(NTODAYVAL)); } }
        /// <summary>
        /// CFILETYPE is text here, while DematSlipReconciliationParam filters on the int NFILETYPE.
        /// Any matching between the two happens outside this class.
        /// </summary>
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
    }
}
