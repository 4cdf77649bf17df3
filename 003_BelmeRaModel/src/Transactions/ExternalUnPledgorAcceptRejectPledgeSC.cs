/*
 * The pledge behind an unpledge request: pledgor and pledgee, expiry, quantity, transaction and
 * pledge dates.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The three dates are non-nullable DateTime, so a date that is never assigned reads as
    /// DateTime.MinValue rather than null. A check for a missing pledge, expiry or transaction date
    /// has to compare against that value.
    /// </summary>
    public class ExternalUnPledgorAcceptRejectPledgeSC : ModelBase<ExternalUnPledgorAcceptRejectPledgeSC>
    {
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// The pledge quantity is a double with no rounding applied here, so comparing it with
        /// another quantity uses double equality on whatever was assigned.
        /// </summary>
        private double _NPLEDGEQUANTITY; public double NPLEDGEQUANTITY { get { return _NPLEDGEQUANTITY; } set { SetValue(ref _NPLEDGEQUANTITY, value, nameof(NPLEDGEQUANTITY)); } }
    }
}
