/*
 * One account freeze: account, reference, initiator, reason, sub-option, activation type,
 * the freeze and unfreeze dates and remarks.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Most descriptive fields come in text and code string pairs: what the freeze is for, who
    /// initiated it, the reason and the sub-option. Each half is set separately, and this class
    /// does not keep a code and its text in step.
    /// </summary>
    public class FreezeAccountsSC : ModelBase<FreezeAccountsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CFILENAME is only a stored name; nothing in this class opens or reads that file.
        /// </summary>
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        /// <summary>
        /// CFREEZEACTIVATIONTYPE and CFREEZEACTTYPE are distinct properties with separate fields,
        /// so setting one leaves the other unchanged.
        /// </summary>
        private string _CFREEZEACTIVATIONTYPE; public string CFREEZEACTIVATIONTYPE { get { return _CFREEZEACTIVATIONTYPE; } set { SetValue(ref _CFREEZEACTIVATIONTYPE, value, nameof(CFREEZEACTIVATIONTYPE)); } }
        private string _CFREEZEACTTYPE; public string CFREEZEACTTYPE { get { return _CFREEZEACTTYPE; } set { SetValue(ref _CFREEZEACTTYPE, value, nameof(CFREEZEACTTYPE)); } }
        private string _CFREEZEDFOR; public string CFREEZEDFOR { get { return _CFREEZEDFOR; } set { SetValue(ref _CFREEZEDFOR, value, nameof(CFREEZEDFOR)); } }
        private string _CFREEZEDFORCODE; public string CFREEZEDFORCODE { get { return _CFREEZEDFORCODE; } set { SetValue(ref _CFREEZEDFORCODE, value, nameof(CFREEZEDFORCODE)); } }
        private string _CFREEZEINITIATEDBY; public string CFREEZEINITIATEDBY { get { return _CFREEZEINITIATEDBY; } set { SetValue(ref _CFREEZEINITIATEDBY, value, nameof(CFREEZEINITIATEDBY)); } }
        private string _CFREEZEINITIATEDBYCODE; public string CFREEZEINITIATEDBYCODE { get { return _CFREEZEINITIATEDBYCODE; } set { SetValue(ref _CFREEZEINITIATEDBYCODE, value, nameof(CFREEZEINITIATEDBYCODE)); } }
        private string _CFREEZEINTREFNO; public string CFREEZEINTREFNO { get { return _CFREEZEINTREFNO; } set { SetValue(ref _CFREEZEINTREFNO, value, nameof(CFREEZEINTREFNO)); } }
        private string _CFREEZEREASON; public string CFREEZEREASON { get { return _CFREEZEREASON; } set { SetValue(ref _CFREEZEREASON, value, nameof(CFREEZEREASON)); } }
        private string _CFREEZEREASONCODE; public string CFREEZEREASONCODE { get { return _CFREEZEREASONCODE; } set { SetValue(ref _CFREEZEREASONCODE, value, nameof(CFREEZEREASONCODE)); } }
        private string _CFREEZESUBOPTION; public string CFREEZESUBOPTION { get { return _CFREEZESUBOPTION; } set { SetValue(ref _CFREEZESUBOPTION, value, nameof(CFREEZESUBOPTION)); } }
        private string _CFREEZESUBOPTIONCODE; public string CFREEZESUBOPTIONCODE { get { return _CFREEZESUBOPTIONCODE; } set { SetValue(ref _CFREEZESUBOPTIONCODE, value, nameof(CFREEZESUBOPTIONCODE)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// The freeze and the unfreeze each have their own status flag and remarks. As strings they
        /// hold any text, and the two flags are independent of each other.
        /// </summary>
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CUNFREEZEREMARKS; public string CUNFREEZEREMARKS { get { return _CUNFREEZEREMARKS; } set { SetValue(ref _CUNFREEZEREMARKS, value, nameof(CUNFREEZEREMARKS)); } }
        private string _CUNFREEZEREMARKSTYPE; public string CUNFREEZEREMARKSTYPE { get { return _CUNFREEZEREMARKSTYPE; } set { SetValue(ref _CUNFREEZEREMARKSTYPE, value, nameof(CUNFREEZEREMARKSTYPE)); } }
        private string _CUNFREEZESTATUSFLAG; public string CUNFREEZESTATUSFLAG { get { return _CUNFREEZESTATUSFLAG; } set { SetValue(ref _CUNFREEZESTATUSFLAG, value, nameof(CUNFREEZESTATUSFLAG)); } }
        /// <summary>
        /// The two receipt dates are non-nullable and read DateTime.MinValue when unset, while the
        /// activation, initiation and unfreeze dates are DateTime?, where null means not recorded.
        /// So a row with no unfreeze can show DUNFREEZEDATE as null but DUNFREEZERECEIPTDATE as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private DateTime? _DFREEZEACTDATE; public DateTime? DFREEZEACTDATE { get { return _DFREEZEACTDATE; } set { SetValue(ref _DFREEZEACTDATE, value, nameof(DFREEZEACTDATE)); } }
        private DateTime? _DFREEZEINITDATE; public DateTime? DFREEZEINITDATE { get { return _DFREEZEINITDATE; } set { SetValue(ref _DFREEZEINITDATE, value, nameof(DFREEZEINITDATE)); } }
        private DateTime? _DUNFREEZEDATE; public DateTime? DUNFREEZEDATE { get { return _DUNFREEZEDATE; } set { SetValue(ref _DUNFREEZEDATE, value, nameof(DUNFREEZEDATE)); } }
        private DateTime _DUNFREEZERECEIPTDATE; public DateTime DUNFREEZERECEIPTDATE { get { return _DUNFREEZERECEIPTDATE; } set { SetValue(ref _DUNFREEZERECEIPTDATE, value, nameof(DUNFREEZERECEIPTDATE)); } }
        /// <summary>
        /// NFIRMNUMBER is int here but long on DocumentsReceivedSC, so assigning that value here
        /// needs an explicit cast.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NFREEZEID is an int that reads 0 on a new instance, so a row not yet given an id reads
        /// 0.
        /// </summary>
        private int _NFREEZEID; public int NFREEZEID { get { return _NFREEZEID; } set { SetValue(ref _NFREEZEID, value, nameof(NFREEZEID)); } }
    }
}
