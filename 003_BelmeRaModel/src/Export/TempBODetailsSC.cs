/*
 * A client account waiting for BO export: internal reference, BO id, name, opening and update dates.
 */
using System;

namespace BelmeRa.Model.Export
{
    /// <summary>
    /// Strings start null and the two dates are plain DateTime, so an account with no update
    /// recorded still reads 0001-01-01 in DUPDATEDON rather than null.
    /// </summary>
    public class TempBODetailsSC : ModelBase<TempBODetailsSC>
    {
        /// <summary>
        /// The internal reference is a string, so leading zeros and any letters in it are kept as
        /// set.
        /// </summary>
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private DateTime _DUPDATEDON; public DateTime DUPDATEDON { get { return _DUPDATEDON; } set { SetValue(ref _DUPDATEDON, value, nameof(DUPDATEDON)); } }
    }
}
