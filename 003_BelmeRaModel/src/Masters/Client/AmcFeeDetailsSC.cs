/*
 * One annual maintenance charge line of a client on the client query screen.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds one fee line for an account: the account id, a fee code with its description, and the
    /// date range the line covers. The fee fields use lower-case names, unlike the account id.
    /// </summary>
    public class AmcFeeDetailsSC : ModelBase<AmcFeeDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _cFeescode; public string cFeescode { get { return _cFeescode; } set { SetValue(ref _cFeescode, value, nameof(cFeescode)); } }
        private string _cFeesdescription; public string cFeesdescription { get { return _cFeesdescription; } set { SetValue(ref _cFeesdescription, value, nameof(cFeesdescription)); } }
        /// <summary>
        /// Both range dates are non-nullable DateTime. An unset date reads as DateTime.MinValue (1
        /// January 0001), and an open-ended range cannot be expressed as null.
        /// </summary>
        private DateTime _dFeeFromDate; public DateTime dFeeFromDate { get { return _dFeeFromDate; } set { SetValue(ref _dFeeFromDate, value, nameof(dFeeFromDate)); } }
        private DateTime _dFeeToDate; public DateTime dFeeToDate { get { return _dFeeToDate; } set { SetValue(ref _dFeeToDate, value, nameof(dFeeToDate)); } }
    }
}
