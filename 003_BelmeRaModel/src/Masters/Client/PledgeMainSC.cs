/*
 * One pledge of a client: pledgee, ISIN, quantity, dates and status.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// This class holds three non-nullable dates, so any date not set reads as DateTime.MinValue
    /// rather than null. Nothing here checks that the expiry date falls after the pledge date.
    /// </summary>
    public class PledgeMainSC : ModelBase<PledgeMainSC>
    {
        /// <summary>
        /// The agreement number and the pledgee BO id are strings that start null.
        /// </summary>
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// This long serial number has the same name and type as NSERIALNO in PledgeDetSC and
        /// defaults to 0 when not set.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
    }
}
