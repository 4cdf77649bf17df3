/*
 * One account freeze or unfreeze awaiting verification, with its reason, initiator and dates.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The reason code, activation type and sub-option are held only as strings here, while
    /// FreezeClientISINSC and FreezeSC also keep them as ints. Copying values between those classes
    /// and this one therefore needs a conversion in the copying code.
    /// </summary>
    public class FreezeUnFreezeVerifyUnverifySC : ModelBase<FreezeUnFreezeVerifyUnverifySC>
    {
        /// <summary>
        /// NFIRMNUMBER is an int, as in the other freeze classes, so firm numbers compare across
        /// them without conversion.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CFREEZEINTREFNO; public string CFREEZEINTREFNO { get { return _CFREEZEINTREFNO; } set { SetValue(ref _CFREEZEINTREFNO, value, nameof(CFREEZEINTREFNO)); } }
        private int _NFREEZEID; public int NFREEZEID { get { return _NFREEZEID; } set { SetValue(ref _NFREEZEID, value, nameof(NFREEZEID)); } }
        private DateTime _DFREEZEINITDATE; public DateTime DFREEZEINITDATE { get { return _DFREEZEINITDATE; } set { SetValue(ref _DFREEZEINITDATE, value, nameof(DFREEZEINITDATE)); } }
        /// <summary>
        /// Only the activation date is nullable. The initiation, expiry and unfreeze dates are
        /// plain DateTime, so a missing date shows up as null here but as DateTime.MinValue in
        /// those three.
        /// </summary>
        private DateTime? _DFREEZEACTDATE; public DateTime? DFREEZEACTDATE { get { return _DFREEZEACTDATE; } set { SetValue(ref _DFREEZEACTDATE, value, nameof(DFREEZEACTDATE)); } }
        private string _CFREEZEREASONCODE; public string CFREEZEREASONCODE { get { return _CFREEZEREASONCODE; } set { SetValue(ref _CFREEZEREASONCODE, value, nameof(CFREEZEREASONCODE)); } }
        private string _CFREEZEINITIATEDBY; public string CFREEZEINITIATEDBY { get { return _CFREEZEINITIATEDBY; } set { SetValue(ref _CFREEZEINITIATEDBY, value, nameof(CFREEZEINITIATEDBY)); } }
        private DateTime _DEXPIRYDATE; public DateTime DEXPIRYDATE { get { return _DEXPIRYDATE; } set { SetValue(ref _DEXPIRYDATE, value, nameof(DEXPIRYDATE)); } }
        private string _CFREEZESTATUS; public string CFREEZESTATUS { get { return _CFREEZESTATUS; } set { SetValue(ref _CFREEZESTATUS, value, nameof(CFREEZESTATUS)); } }
        private string _CFREEZEACTTYPE; public string CFREEZEACTTYPE { get { return _CFREEZEACTTYPE; } set { SetValue(ref _CFREEZEACTTYPE, value, nameof(CFREEZEACTTYPE)); } }
        private string _CFREEZESUBOPTION; public string CFREEZESUBOPTION { get { return _CFREEZESUBOPTION; } set { SetValue(ref _CFREEZESUBOPTION, value, nameof(CFREEZESUBOPTION)); } }
        /// <summary>
        /// CSTATUS, CFREEZESTATUS and CSTATUSFLAG are three distinct string fields, and setting one
        /// never changes the others.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// CSHFIRSTNAME and CTHFIRSTNAME sit beside CCLIENTNAME as separate strings, and nothing
        /// here combines them into one name.
        /// </summary>
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        /// <summary>
        /// CMAKER and CCHECKER are independent strings, and this class does not compare them.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// DUNFREEZEDATE is non-nullable, unlike the property of the same name in
        /// FreezeClientISINDetailsSC. A record whose unfreeze date was never set reports
        /// DateTime.MinValue here rather than null.
        /// </summary>
        private DateTime _DUNFREEZEDATE; public DateTime DUNFREEZEDATE { get { return _DUNFREEZEDATE; } set { SetValue(ref _DUNFREEZEDATE, value, nameof(DUNFREEZEDATE)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
    }
}
