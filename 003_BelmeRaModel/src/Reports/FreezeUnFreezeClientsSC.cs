/*
 * Filters of the freeze/unfreeze clients report (the report base filters: firm, branch, dates), and one
 * freeze of it: client, freeze reference, id, activation type, sub-option, reason, dates, initiator and status.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds the freeze/unfreeze report's filters and one freeze row as plain properties. Each
    /// property has a private field, and its setter passes that field by reference, the new value
    /// and the property's nameof name to the inherited SetValue. No property here checks, derives
    /// or updates another, and none has an initialiser. An unset property therefore keeps its type
    /// default: null for strings, 0 for ints and DateTime.MinValue for the non-nullable dates.
    /// </summary>
    public class FreezeUnFreezeClientsSC : ReportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CFREEZEINTREFNO; public string CFREEZEINTREFNO { get { return _CFREEZEINTREFNO; } set { SetValue(ref _CFREEZEINTREFNO, value, nameof(CFREEZEINTREFNO)); } }
        /// <summary>
        /// NFREEZEID is a plain int, so a row whose id was never set reads 0, and a reader cannot
        /// tell that apart from a real id of 0.
        /// </summary>
        private int _NFREEZEID; public int NFREEZEID { get { return _NFREEZEID; } set { SetValue(ref _NFREEZEID, value, nameof(NFREEZEID)); } }
        /// <summary>
        /// The activation type and sub-option are each held twice, as a number here and as text in
        /// CFREEZEACTIVATIONTYPE and CFREEZESUBOPTION. Setting one does not touch the other, so the
        /// caller must keep the pair matched.
        /// </summary>
        private int _NFREEZEACTTYPE; public int NFREEZEACTTYPE { get { return _NFREEZEACTTYPE; } set { SetValue(ref _NFREEZEACTTYPE, value, nameof(NFREEZEACTTYPE)); } }
        private int _NFREEZESUBOPTION; public int NFREEZESUBOPTION { get { return _NFREEZESUBOPTION; } set { SetValue(ref _NFREEZESUBOPTION, value, nameof(NFREEZESUBOPTION)); } }
        private int _NFREEZEREASONCODE; public int NFREEZEREASONCODE { get { return _NFREEZEREASONCODE; } set { SetValue(ref _NFREEZEREASONCODE, value, nameof(NFREEZEREASONCODE)); } }
        private string _CFREEZEACTIVATIONTYPE; public string CFREEZEACTIVATIONTYPE { get { return _CFREEZEACTIVATIONTYPE; } set { SetValue(ref _CFREEZEACTIVATIONTYPE, value, nameof(CFREEZEACTIVATIONTYPE)); } }
        private string _CFREEZESUBOPTION; public string CFREEZESUBOPTION { get { return _CFREEZESUBOPTION; } set { SetValue(ref _CFREEZESUBOPTION, value, nameof(CFREEZESUBOPTION)); } }
        /// <summary>
        /// Both this date and DFREEZEACTDATE are non-nullable, so when unset they hold
        /// DateTime.MinValue rather than an empty value.
        /// </summary>
        private DateTime _DFREEZEINITDATE; public DateTime DFREEZEINITDATE { get { return _DFREEZEINITDATE; } set { SetValue(ref _DFREEZEINITDATE, value, nameof(DFREEZEINITDATE)); } }
        private DateTime _DFREEZEACTDATE; public DateTime DFREEZEACTDATE { get { return _DFREEZEACTDATE; } set { SetValue(ref _DFREEZEACTDATE, value, nameof(DFREEZEACTDATE)); } }
        private string _CFREEZEREASON; public string CFREEZEREASON { get { return _CFREEZEREASON; } set { SetValue(ref _CFREEZEREASON, value, nameof(CFREEZEREASON)); } }
        /// <summary>
        /// The initiator is held as a number here and as text in CFREEZEINITIATEDBY. Each setter
        /// writes only its own field.
        /// </summary>
        private int _NFREEZEINITIATEDBY; public int NFREEZEINITIATEDBY { get { return _NFREEZEINITIATEDBY; } set { SetValue(ref _NFREEZEINITIATEDBY, value, nameof(NFREEZEINITIATEDBY)); } }
        private string _CFREEZEINITIATEDBY; public string CFREEZEINITIATEDBY { get { return _CFREEZEINITIATEDBY; } set { SetValue(ref _CFREEZEINITIATEDBY, value, nameof(CFREEZEINITIATEDBY)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// This is the only nullable date in the class, so it alone can be null, where the other
        /// dates fall back to DateTime.MinValue.
        /// </summary>
        private DateTime? _DUNFREEZEDATE; public DateTime? DUNFREEZEDATE { get { return _DUNFREEZEDATE; } set { SetValue(ref _DUNFREEZEDATE, value, nameof(DUNFREEZEDATE)); } }
    }
}
