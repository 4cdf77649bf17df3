/*
 * One unfreeze of a client account on the client information screen.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Five properties, each stored in a private field and set through the inherited SetValue. Four
    /// of them repeat the names and types of ClFreezeSC's CFREEZEINTREFNO, COPERATOR,
    /// DFREEZEINITDATE and NFREEZEID.
    /// </summary>
    public class ClUnFreezeSC : ModelBase<ClUnFreezeSC>
    {
        private string _CFREEZEINTREFNO; public string CFREEZEINTREFNO { get { return _CFREEZEINTREFNO; } set { SetValue(ref _CFREEZEINTREFNO, value, nameof(CFREEZEINTREFNO)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private DateTime _DFREEZEINITDATE; public DateTime DFREEZEINITDATE { get { return _DFREEZEINITDATE; } set { SetValue(ref _DFREEZEINITDATE, value, nameof(DFREEZEINITDATE)); } }
        /// <summary>
        /// Both dates are non-nullable, so unset ones read as DateTime.MinValue. Their order
        /// against each other is not enforced in this class.
        /// </summary>
        private DateTime _DUNFREEZEDATE; public DateTime DUNFREEZEDATE { get { return _DUNFREEZEDATE; } set { SetValue(ref _DUNFREEZEDATE, value, nameof(DUNFREEZEDATE)); } }
        private long _NFREEZEID; public long NFREEZEID { get { return _NFREEZEID; } set { SetValue(ref _NFREEZEID, value, nameof(NFREEZEID)); } }
    }
}
