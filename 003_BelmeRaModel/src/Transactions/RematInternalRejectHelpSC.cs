/*
 * One row of the internal rejection help list (remat, restat, destat, pledge) and its filters.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one internal rejection help row together with its filter values, using the same
    /// SetValue pattern. Unset numbers read 0 and the unset date reads DateTime.MinValue.
    /// </summary>
    public class RematInternalRejectHelpSC : ModelBase<RematInternalRejectHelpSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// CINSTTYPE is a string, so instruction kinds are matched as text, and == on strings is
        /// case-sensitive.
        /// </summary>
        private string _CINSTTYPE; public string CINSTTYPE { get { return _CINSTTYPE; } set { SetValue(ref _CINSTTYPE, value, nameof(CINSTTYPE)); } }
        private DateTime _DREJECTDATE; public DateTime DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// icoption is entirely lower case, and nameof passes it exactly so.
        /// </summary>
        private string _icoption; public string icoption { get { return _icoption; } set { SetValue(ref _icoption, value, nameof(icoption)); } }
    }
}
