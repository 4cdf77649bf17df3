/*
 * One client ISIN freeze or unfreeze request awaiting verification.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Ten properties, each kept in a private field and set through the inherited SetValue under
    /// its nameof name. CCLIENTBOID, CFREEZEINTREFNO and NFIRMNUMBER share their names with
    /// ClientISINFreezeUnFreezeVerifyUnverifyParam, which carries them as plain auto-properties.
    /// </summary>
    public class ClientISINFreezeUnFreezeVerifyUnverifySC : ModelBase<ClientISINFreezeUnFreezeVerifyUnverifySC>
    {
        /// <summary>
        /// CCHECKER and CMAKER are separate strings. The Param type's Checker property is spelled
        /// differently from CCHECKER, so copying values by name does not pair the two.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CFREEZEINTREFNO; public string CFREEZEINTREFNO { get { return _CFREEZEINTREFNO; } set { SetValue(ref _CFREEZEINTREFNO, value, nameof(CFREEZEINTREFNO)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        /// <summary>
        /// Both dates are non-nullable DateTime, so a row without an unfreeze date reads
        /// DateTime.MinValue, not null.
        /// </summary>
        private DateTime _DFREEZEINITDATE; public DateTime DFREEZEINITDATE { get { return _DFREEZEINITDATE; } set { SetValue(ref _DFREEZEINITDATE, value, nameof(DFREEZEINITDATE)); } }
        private DateTime _DUNFREEZEDATE; public DateTime DUNFREEZEDATE { get { return _DUNFREEZEDATE; } set { SetValue(ref _DUNFREEZEDATE, value, nameof(DUNFREEZEDATE)); } }
        /// <summary>
        /// NFIRMNUMBER is an int here, as it is in the Param type, and reads 0 when unset.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
