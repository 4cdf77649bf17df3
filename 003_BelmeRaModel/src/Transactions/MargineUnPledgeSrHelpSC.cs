/*
 * A margin unpledge request as its serial-number help list shows it: firm, setup date, ISIN,
 * serial number and pledgor.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Carries one margin unpledge entry for the serial-number help list. Every property goes
    /// through the same SetValue pattern, with backing fields holding their type defaults until
    /// set.
    /// </summary>
    public class MargineUnPledgeSrHelpSC : ModelBase<MargineUnPledgeSrHelpSC>
    {
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        /// <summary>
        /// An unset setup date reads as DateTime.MinValue, not null.
        /// </summary>
        private DateTime _DUNPLEDGESETUPDATE; public DateTime DUNPLEDGESETUPDATE { get { return _DUNPLEDGESETUPDATE; } set { SetValue(ref _DUNPLEDGESETUPDATE, value, nameof(DUNPLEDGESETUPDATE)); } }
        /// <summary>
        /// NFIRMNUMBER is an int, while MargineUnPledgeParam.NFirmNumber is a long. Copying it
        /// there widens implicitly, but copying the other way needs a cast.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NSERIALNO is a long, matching NSerialNo in MargineUnPledgeParam and NSERIALNO in
        /// MargineUnPledgeSC.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
    }
}
