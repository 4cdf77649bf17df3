/*
 * One freeze of a client account on the client information screen: reason, kind, who initiated it,
 * dates and status.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Twelve properties, each kept in a private field and written through the inherited SetValue
    /// under its own nameof name. CFREEZEINTREFNO, COPERATOR, DFREEZEINITDATE and NFREEZEID share
    /// their names and types with ClUnFreezeSC.
    /// </summary>
    public class ClFreezeSC : ModelBase<ClFreezeSC>
    {
        private string _CFREEZEACTTYPE; public string CFREEZEACTTYPE { get { return _CFREEZEACTTYPE; } set { SetValue(ref _CFREEZEACTTYPE, value, nameof(CFREEZEACTTYPE)); } }
        private string _CFREEZEINITIATEDBY; public string CFREEZEINITIATEDBY { get { return _CFREEZEINITIATEDBY; } set { SetValue(ref _CFREEZEINITIATEDBY, value, nameof(CFREEZEINITIATEDBY)); } }
        private string _CFREEZEINTREFNO; public string CFREEZEINTREFNO { get { return _CFREEZEINTREFNO; } set { SetValue(ref _CFREEZEINTREFNO, value, nameof(CFREEZEINTREFNO)); } }
        /// <summary>
        /// CFREEZEREACONCODE is spelled this way in both the field and the name handed to SetValue,
        /// so any lookup by that name must match it exactly.
        /// </summary>
        private string _CFREEZEREACONCODE; public string CFREEZEREACONCODE { get { return _CFREEZEREACONCODE; } set { SetValue(ref _CFREEZEREACONCODE, value, nameof(CFREEZEREACONCODE)); } }
        private string _CFREEZEREASONDESC; public string CFREEZEREASONDESC { get { return _CFREEZEREASONDESC; } set { SetValue(ref _CFREEZEREASONDESC, value, nameof(CFREEZEREASONDESC)); } }
        /// <summary>
        /// CFREEZESTATUS and CFREEZESUBOPTION are free strings, and nothing in this class limits
        /// their values.
        /// </summary>
        private string _CFREEZESTATUS; public string CFREEZESTATUS { get { return _CFREEZESTATUS; } set { SetValue(ref _CFREEZESTATUS, value, nameof(CFREEZESTATUS)); } }
        private string _CFREEZESUBOPTION; public string CFREEZESUBOPTION { get { return _CFREEZESUBOPTION; } set { SetValue(ref _CFREEZESUBOPTION, value, nameof(CFREEZESUBOPTION)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        /// <summary>
        /// The three dates are non-nullable DateTime, so a date that was never set reads as
        /// DateTime.MinValue rather than null. Check for that value before showing or comparing
        /// them.
        /// </summary>
        private DateTime _DEXPIRYDATE; public DateTime DEXPIRYDATE { get { return _DEXPIRYDATE; } set { SetValue(ref _DEXPIRYDATE, value, nameof(DEXPIRYDATE)); } }
        private DateTime _DFREEZEACTDATE; public DateTime DFREEZEACTDATE { get { return _DFREEZEACTDATE; } set { SetValue(ref _DFREEZEACTDATE, value, nameof(DFREEZEACTDATE)); } }
        private DateTime _DFREEZEINITDATE; public DateTime DFREEZEINITDATE { get { return _DFREEZEINITDATE; } set { SetValue(ref _DFREEZEINITDATE, value, nameof(DFREEZEINITDATE)); } }
        /// <summary>
        /// NFREEZEID is a long and reads 0 until it is set.
        /// </summary>
        private long _NFREEZEID; public long NFREEZEID { get { return _NFREEZEID; } set { SetValue(ref _NFREEZEID, value, nameof(NFREEZEID)); } }
    }
}
