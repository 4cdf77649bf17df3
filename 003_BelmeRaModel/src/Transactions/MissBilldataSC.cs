/*
 * A transaction missing from billing: row id, date, client, ISIN, fee code, quantity, fee
 * description, rate and bill number.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one missing-billing row, using the same SetValue-backed pattern as the other models.
    /// Numeric fields read 0 and the date reads DateTime.MinValue until set.
    /// </summary>
    public class MissBilldataSC : ModelBase<MissBilldataSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CNEWFEESDESCRIPTION; public string CNEWFEESDESCRIPTION { get { return _CNEWFEESDESCRIPTION; } set { SetValue(ref _CNEWFEESDESCRIPTION, value, nameof(CNEWFEESDESCRIPTION)); } }
        /// <summary>
        /// CROWID is kept as text and never converted to a number.
        /// </summary>
        private string _CROWID; public string CROWID { get { return _CROWID; } set { SetValue(ref _CROWID, value, nameof(CROWID)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// The bill number is a double, so whole numbers are exact only up to 2^53
        /// (9,007,199,254,740,992). Casting it to long truncates, so (long)12.9 gives 12.
        /// </summary>
        private double _NBILLNUMBER; public double NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        /// <summary>
        /// Quantity and rate are doubles, so results carry binary rounding; for example, 3 * 0.1
        /// gives 0.30000000000000004.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NRATE; public double NRATE { get { return _NRATE; } set { SetValue(ref _NRATE, value, nameof(NRATE)); } }
    }
}
