/*
 * One pledge of a client with an external pledgee.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The pledgor is given by BO id and name, the pledgee only by BO id, and CAGREEMENTNO is free
    /// text. NTRANSACTION is the same int property that ExtPledgeDetSC lines carry.
    /// </summary>
    public class ExtPledgeMainSC : ModelBase<ExtPledgeMainSC>
    {
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGORNAME; public string CPLEDGORNAME { get { return _CPLEDGORNAME; } set { SetValue(ref _CPLEDGORNAME, value, nameof(CPLEDGORNAME)); } }
        /// <summary>
        /// All three dates are non-nullable DateTime, so an unset one reads DateTime.MinValue.
        /// DPLEDGEEXPDATE and DDATEOFPLEDGE are set independently, so their order is not enforced
        /// here.
        /// </summary>
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
