/*
 * One remat request on the remat verify/unverify screen.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The upper-case property names are used exactly as declared, since nameof passes that
    /// spelling to SetValue along with the backing field. Several members differ in type from the
    /// like-named members of RematSC, as noted where they occur.
    /// </summary>
    public class RematVerifyUnverifySC : ModelBase<RematVerifyUnverifySC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// DENTRYDATE is non-nullable and reads DateTime.MinValue until assigned. The release,
        /// rejection and receipt dates further down are nullable instead.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private string _CRRFNUMBER; public string CRRFNUMBER { get { return _CRRFNUMBER; } set { SetValue(ref _CRRFNUMBER, value, nameof(CRRFNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CLOTTYPE; public string CLOTTYPE { get { return _CLOTTYPE; } set { SetValue(ref _CLOTTYPE, value, nameof(CLOTTYPE)); } }
        /// <summary>
        /// NQUANTITY is a non-nullable double here, while RematSC declares NQuantity as double?.
        /// Copying from that class must handle null, for example with GetValueOrDefault, which
        /// turns null into 0.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CLOCKINCODE; public string CLOCKINCODE { get { return _CLOCKINCODE; } set { SetValue(ref _CLOCKINCODE, value, nameof(CLOCKINCODE)); } }
        private string _CLOCKINID; public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value, nameof(CLOCKINID)); } }
        private DateTime? _DLOCKINRELEASEDATE; public DateTime? DLOCKINRELEASEDATE { get { return _DLOCKINRELEASEDATE; } set { SetValue(ref _DLOCKINRELEASEDATE, value, nameof(DLOCKINRELEASEDATE)); } }
        private string _CREMATREMARKS; public string CREMATREMARKS { get { return _CREMATREMARKS; } set { SetValue(ref _CREMATREMARKS, value, nameof(CREMATREMARKS)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// NTRANSACTION is long, wider than the int NTransaction of RematSC. Values from that class
        /// widen implicitly, but values going back need an explicit cast.
        /// </summary>
        private long _NTRANSACTION; public long NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NVALUE is int here but double in RestatVerifyUnVerifySC, so a value from that class
        /// loses its fraction when cast to int, e.g. 12.9 becomes 12.
        /// </summary>
        private int _NVALUE; public int NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
        /// <summary>
        /// DREJDATE is nullable, so a request with no rejection date holds null. NREJCODE next to
        /// it is a plain int and reads 0 in that case.
        /// </summary>
        private DateTime? _DREJDATE; public DateTime? DREJDATE { get { return _DREJDATE; } set { SetValue(ref _DREJDATE, value, nameof(DREJDATE)); } }
        private int _NREJCODE; public int NREJCODE { get { return _NREJCODE; } set { SetValue(ref _NREJCODE, value, nameof(NREJCODE)); } }
        private string _CREJREMARK; public string CREJREMARK { get { return _CREJREMARK; } set { SetValue(ref _CREJREMARK, value, nameof(CREJREMARK)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// DDATEOFRECEIPT is nullable here but a non-nullable DateTime in RematSC. Assigning this
        /// value to that one needs a null check or a fallback such as GetValueOrDefault.
        /// </summary>
        private DateTime? _DDATEOFRECEIPT; public DateTime? DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
    }
}
