/*
 * One freeze of a client account: reason, kind, who initiated it, dates, status and checker.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The class carries many of FreezeClientISINSC's fields, but the property names are lowercase
    /// apart from NFREEZEID, and the nameof strings passed to SetValue keep that exact casing. It
    /// adds a checker, a freeze status, an expiry date and a batch number. It has no client id,
    /// client name, file name, reference number, receipt date or option field.
    /// </summary>
    public class FreezeSC : ModelBase<FreezeSC>
    {
        /// <summary>
        /// NFREEZEID is the only uppercase property name here. A case-sensitive lookup by name
        /// needs NFREEZEID for this one and lowercase names for the rest.
        /// </summary>
        private int _NFREEZEID; public int NFREEZEID { get { return _NFREEZEID; } set { SetValue(ref _NFREEZEID, value, nameof(NFREEZEID)); } }
        private string _cchecker; public string cchecker { get { return _cchecker; } set { SetValue(ref _cchecker, value, nameof(cchecker)); } }
        private string _cfreezeactivationtype; public string cfreezeactivationtype { get { return _cfreezeactivationtype; } set { SetValue(ref _cfreezeactivationtype, value, nameof(cfreezeactivationtype)); } }
        private string _cfreezedfor; public string cfreezedfor { get { return _cfreezedfor; } set { SetValue(ref _cfreezedfor, value, nameof(cfreezedfor)); } }
        private string _cfreezedforcode; public string cfreezedforcode { get { return _cfreezedforcode; } set { SetValue(ref _cfreezedforcode, value, nameof(cfreezedforcode)); } }
        private string _cfreezeinitiatedby; public string cfreezeinitiatedby { get { return _cfreezeinitiatedby; } set { SetValue(ref _cfreezeinitiatedby, value, nameof(cfreezeinitiatedby)); } }
        private string _cfreezereason; public string cfreezereason { get { return _cfreezereason; } set { SetValue(ref _cfreezereason, value, nameof(cfreezereason)); } }
        private string _cfreezestatus; public string cfreezestatus { get { return _cfreezestatus; } set { SetValue(ref _cfreezestatus, value, nameof(cfreezestatus)); } }
        private string _cfreezesuboption; public string cfreezesuboption { get { return _cfreezesuboption; } set { SetValue(ref _cfreezesuboption, value, nameof(cfreezesuboption)); } }
        private string _coperator; public string coperator { get { return _coperator; } set { SetValue(ref _coperator, value, nameof(coperator)); } }
        private string _cremarks; public string cremarks { get { return _cremarks; } set { SetValue(ref _cremarks, value, nameof(cremarks)); } }
        /// <summary>
        /// cstatusflag and cfreezestatus are two separate strings, and this class keeps no rule
        /// linking them.
        /// </summary>
        private string _cstatusflag; public string cstatusflag { get { return _cstatusflag; } set { SetValue(ref _cstatusflag, value, nameof(cstatusflag)); } }
        /// <summary>
        /// All three dates here are non-nullable DateTime, unlike the nullable activation and
        /// initiation dates in FreezeClientISINSC. An unset date therefore reads as
        /// DateTime.MinValue, and a test for a missing date compares against default(DateTime).
        /// </summary>
        private DateTime _dexpirydate; public DateTime dexpirydate { get { return _dexpirydate; } set { SetValue(ref _dexpirydate, value, nameof(dexpirydate)); } }
        private DateTime _dfreezeactdate; public DateTime dfreezeactdate { get { return _dfreezeactdate; } set { SetValue(ref _dfreezeactdate, value, nameof(dfreezeactdate)); } }
        private DateTime _dfreezeinitdate; public DateTime dfreezeinitdate { get { return _dfreezeinitdate; } set { SetValue(ref _dfreezeinitdate, value, nameof(dfreezeinitdate)); } }
        /// <summary>
        /// nbatchno is an int, so a batch number defaults to 0 and must fit within int's range, up
        /// to 2,147,483,647.
        /// </summary>
        private int _nbatchno; public int nbatchno { get { return _nbatchno; } set { SetValue(ref _nbatchno, value, nameof(nbatchno)); } }
        private int _nfirmnumber; public int nfirmnumber { get { return _nfirmnumber; } set { SetValue(ref _nfirmnumber, value, nameof(nfirmnumber)); } }
        /// <summary>
        /// As in FreezeClientISINSC, each int code here (nfreezeacttype, nfreezeinitiatedby,
        /// nfreezereasoncode and nfreezesuboption) has a string partner above. Neither member of a
        /// pair is updated when the other changes.
        /// </summary>
        private int _nfreezeacttype; public int nfreezeacttype { get { return _nfreezeacttype; } set { SetValue(ref _nfreezeacttype, value, nameof(nfreezeacttype)); } }
        private int _nfreezeinitiatedby; public int nfreezeinitiatedby { get { return _nfreezeinitiatedby; } set { SetValue(ref _nfreezeinitiatedby, value, nameof(nfreezeinitiatedby)); } }
        private int _nfreezereasoncode; public int nfreezereasoncode { get { return _nfreezereasoncode; } set { SetValue(ref _nfreezereasoncode, value, nameof(nfreezereasoncode)); } }
        private int _nfreezesuboption; public int nfreezesuboption { get { return _nfreezesuboption; } set { SetValue(ref _nfreezesuboption, value, nameof(nfreezesuboption)); } }
    }
}
