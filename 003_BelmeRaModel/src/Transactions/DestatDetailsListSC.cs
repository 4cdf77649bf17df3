/*
 * A destat request as the help list shows it: DRF number, entry date, client, maker and firm.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Each setter routes through the base class's SetValue with the nameof-derived property name.
    /// The class declares no constructor, so its string fields start null.
    /// </summary>
    public class DestatDetailsListSC : ModelBase<DestatDetailsListSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// DENTRYDATE is non-nullable, so a row never given an entry date shows DateTime.MinValue
        /// rather than an empty value.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        /// <summary>
        /// NFIRMNUMBER is an int, as on the other demat and destat rows here.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
