/*
 * One transaction charged on a bill in the bill zoom: ISIN, quantity, rate, value and CDSL charges.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// It has no validation attributes or overrides, so quantity, rate and value pass even when
    /// zero or negative, and none of ModelBase's Validate helpers is called here.
    /// </summary>
    public class BillDetSC : ModelBase<BillDetSC>
    {
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// This is a string, not a bool, and SetValue compares it as ordinal text, so a change of
        /// case counts as a change.
        /// </summary>
        private string _CSHOWCDSLCHGSINBILL; public string CSHOWCDSLCHGSINBILL { get { return _CSHOWCDSLCHGSINBILL; } set { SetValue(ref _CSHOWCDSLCHGSINBILL, value, nameof(CSHOWCDSLCHGSINBILL)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// Non-nullable doubles default to 0, and a NaN assigned over NaN counts as equal and
        /// raises nothing.
        /// </summary>
        private double _NCDSLCHARGES; public double NCDSLCHARGES { get { return _NCDSLCHARGES; } set { SetValue(ref _NCDSLCHARGES, value, nameof(NCDSLCHARGES)); } }
        /// <summary>
        /// Because it is nullable, a line without a transaction number holds null, which differs
        /// from 0.
        /// </summary>
        private long? _NCDSLTRANSACTIONNO; public long? NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NRATEAPPLIED; public double NRATEAPPLIED { get { return _NRATEAPPLIED; } set { SetValue(ref _NRATEAPPLIED, value, nameof(NRATEAPPLIED)); } }
        /// <summary>
        /// NVALUE is not derived from NQUANTITY and NRATEAPPLIED; each is stored as set, so a
        /// quantity of 10 and a rate of 2.5 with NVALUE left at 0 stay that way.
        /// </summary>
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
    }
}
