/*
 * One restat request in the restat search.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Its six properties all appear on RestateSC with the same names and types, including
    /// CMFRRFNUMBER and DENTRYDATE, so values copy across by name without conversion.
    /// </summary>
    public class RestateFilterSC : ModelBase<RestateFilterSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CMFRRFNUMBER; public string CMFRRFNUMBER { get { return _CMFRRFNUMBER; } set { SetValue(ref _CMFRRFNUMBER, value, nameof(CMFRRFNUMBER)); } }
        /// <summary>
        /// Non-nullable, so an unset entry date reads DateTime.MinValue.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
    }
}
