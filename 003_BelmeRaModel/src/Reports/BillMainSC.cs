/*
 * One fee total of a bill in the bill zoom: bill number and date, fee code and description, bill value and CDSL amount.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// BillMainSC holds one row and has no logic of its own. Every property writes its backing
    /// field only through the inherited SetValue. Each passes its own name via nameof, so renaming
    /// a property also changes the name passed.
    /// </summary>
    public class BillMainSC : ModelBase<BillMainSC>
    {
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        private string _CSHOWCDSLCHGSINBILL; public string CSHOWCDSLCHGSINBILL { get { return _CSHOWCDSLCHGSINBILL; } set { SetValue(ref _CSHOWCDSLCHGSINBILL, value, nameof(CSHOWCDSLCHGSINBILL)); } }
        private DateTime _DBILLDATE; public DateTime DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); } }
        private int _NBILLNO; public int NBILLNO { get { return _NBILLNO; } set { SetValue(ref _NBILLNO, value, nameof(NBILLNO)); } }
        /// <summary>
        /// The bill value and the CDSL amount are plain doubles, so an unset row reads 0 rather
        /// than null. The class never sums them or checks one against the other.
        /// </summary>
        private double _NBILLVALUE; public double NBILLVALUE { get { return _NBILLVALUE; } set { SetValue(ref _NBILLVALUE, value, nameof(NBILLVALUE)); } }
        private double _NCDSLAMT; public double NCDSLAMT { get { return _NCDSLAMT; } set { SetValue(ref _NCDSLAMT, value, nameof(NCDSLAMT)); } }
        /// <summary>
        /// NDPID is a long here, the same type the cash/bank voucher header and lines use.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
    }
}
