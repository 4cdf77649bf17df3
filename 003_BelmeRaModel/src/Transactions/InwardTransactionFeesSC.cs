/*
 * A fee applied in inward processing: code, description, fixed amount, minimum, maximum,
 * percentage and the period it applies to.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one fee rule in SetValue-backed properties; it stores the figures only and computes no
    /// fee from them.
    /// </summary>
    public class InwardTransactionFeesSC : ModelBase<InwardTransactionFeesSC>
    {
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        /// <summary>
        /// DFROMDATE and DTODATE are independent, and nothing here requires the from date to come
        /// before the to date. Both read DateTime.MinValue until set.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        /// <summary>
        /// Fixed amount, maximum, minimum and percentage are doubles that default to 0. No member
        /// checks that NMINIMUM is at most NMAXIMUM or that NPERCENTAGE lies in any range.
        /// </summary>
        private double _NFIXEDAMOUNT; public double NFIXEDAMOUNT { get { return _NFIXEDAMOUNT; } set { SetValue(ref _NFIXEDAMOUNT, value, nameof(NFIXEDAMOUNT)); } }
        private double _NMAXIMUM; public double NMAXIMUM { get { return _NMAXIMUM; } set { SetValue(ref _NMAXIMUM, value, nameof(NMAXIMUM)); } }
        private double _NMINIMUM; public double NMINIMUM { get { return _NMINIMUM; } set { SetValue(ref _NMINIMUM, value, nameof(NMINIMUM)); } }
        private double _NPERCENTAGE; public double NPERCENTAGE { get { return _NPERCENTAGE; } set { SetValue(ref _NPERCENTAGE, value, nameof(NPERCENTAGE)); } }
    }
}
