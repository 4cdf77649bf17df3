/*
 * One debarred entity: name, PAN, address, phones and the start and end of the
 * debarment.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Unlike ExcludeISINforBillingSC, this model keeps its two dates nullable, so an entity can be
    /// held with no start or no end. Every other value is a plain string or number, set on its own
    /// through ModelBase's SetValue, and none is derived from another.
    /// </summary>
    public class DebarredEntityMasterSC : ModelBase<DebarredEntityMasterSC>
    {
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CADDRESS1; public string CADDRESS1 { get { return _CADDRESS1; } set { SetValue(ref _CADDRESS1, value, nameof(CADDRESS1)); } }
        private string _CADDRESS2; public string CADDRESS2 { get { return _CADDRESS2; } set { SetValue(ref _CADDRESS2, value, nameof(CADDRESS2)); } }
        private string _CADDRESS3; public string CADDRESS3 { get { return _CADDRESS3; } set { SetValue(ref _CADDRESS3, value, nameof(CADDRESS3)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        /// <summary>
        /// PAN, PIN code and both phones are strings, so leading zeros and any formatting survive
        /// exactly as given. No format is checked here.
        /// </summary>
        private string _CPANNUMBER; public string CPANNUMBER { get { return _CPANNUMBER; } set { SetValue(ref _CPANNUMBER, value, nameof(CPANNUMBER)); } }
        private string _CPINCODE; public string CPINCODE { get { return _CPINCODE; } set { SetValue(ref _CPINCODE, value, nameof(CPINCODE)); } }
        private string _CTELEPHONE1; public string CTELEPHONE1 { get { return _CTELEPHONE1; } set { SetValue(ref _CTELEPHONE1, value, nameof(CTELEPHONE1)); } }
        private string _CTELEPHONE2; public string CTELEPHONE2 { get { return _CTELEPHONE2; } set { SetValue(ref _CTELEPHONE2, value, nameof(CTELEPHONE2)); } }
        /// <summary>
        /// Both dates are null until set. Nothing here requires DENDDATE to fall after DSTARTDATE,
        /// so a reversed pair is stored unchanged.
        /// </summary>
        private DateTime? _DENDDATE; public DateTime? DENDDATE { get { return _DENDDATE; } set { SetValue(ref _DENDDATE, value, nameof(DENDDATE)); } }
        private DateTime? _DSTARTDATE; public DateTime? DSTARTDATE { get { return _DSTARTDATE; } set { SetValue(ref _DSTARTDATE, value, nameof(DSTARTDATE)); } }
        /// <summary>
        /// NDPID is long and NFIRMNUMBER is int, and both read 0 when never set.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// This is the only lower-case property name in the class. Anything that looks it up by
        /// name must use this exact casing.
        /// </summary>
        private string _icimportfilename; public string icimportfilename { get { return _icimportfilename; } set { SetValue(ref _icimportfilename, value, nameof(icimportfilename)); } }
    }
}
