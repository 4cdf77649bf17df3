/*
 * One restat request on the restat verify/unverify screen.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Has the same SetValue-backed shape as RematVerifyUnverifySC, with CMFRRFNUMBER instead of
    /// CRRFNUMBER plus extra CALLQTYFLAG and CMFTYPEDATA members. Its rejection and value fields
    /// are typed differently from that class, as noted below.
    /// </summary>
    public class RestatVerifyUnVerifySC : ModelBase<RestatVerifyUnVerifySC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// Non-nullable entry date, which reads DateTime.MinValue when not assigned.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private string _CMFRRFNUMBER; public string CMFRRFNUMBER { get { return _CMFRRFNUMBER; } set { SetValue(ref _CMFRRFNUMBER, value, nameof(CMFRRFNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CLOCKINCODE; public string CLOCKINCODE { get { return _CLOCKINCODE; } set { SetValue(ref _CLOCKINCODE, value, nameof(CLOCKINCODE)); } }
        private string _CLOCKINID; public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value, nameof(CLOCKINID)); } }
        private DateTime? _DLOCKINRELEASEDATE; public DateTime? DLOCKINRELEASEDATE { get { return _DLOCKINRELEASEDATE; } set { SetValue(ref _DLOCKINRELEASEDATE, value, nameof(DLOCKINRELEASEDATE)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// NVALUE is a double here but an int in RematVerifyUnverifySC. Casting this value to int
        /// truncates toward zero, e.g. 7.6 becomes 7.
        /// </summary>
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
        /// <summary>
        /// CALLQTYFLAG is held as a string, not a bool, so any flag values it carries are compared
        /// as text.
        /// </summary>
        private string _CALLQTYFLAG; public string CALLQTYFLAG { get { return _CALLQTYFLAG; } set { SetValue(ref _CALLQTYFLAG, value, nameof(CALLQTYFLAG)); } }
        /// <summary>
        /// NQUANTITY is a non-nullable double that reads 0 when unset, while RestateSC declares
        /// NQUANTITY as double?.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NTRANSACTION is long here but int in RestateSC, so moving a value into RestateSC needs
        /// an explicit cast.
        /// </summary>
        private long _NTRANSACTION; public long NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        /// <summary>
        /// The rejection code is a string here, unlike the int NREJCODE of RematVerifyUnverifySC.
        /// Code handling both classes needs a conversion between the two forms.
        /// </summary>
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        /// <summary>
        /// Nullable, so null means no reject date has been set.
        /// </summary>
        private DateTime? _DREJECTDATE; public DateTime? DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        private string _CREJECTREMARKS; public string CREJECTREMARKS { get { return _CREJECTREMARKS; } set { SetValue(ref _CREJECTREMARKS, value, nameof(CREJECTREMARKS)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// Nullable receipt date, while RestateSC holds DDATEOFRECEIPT as a non-nullable DateTime.
        /// </summary>
        private DateTime? _DDATEOFRECEIPT; public DateTime? DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        /// <summary>
        /// CMFTYPEDATA is a string, so its content is carried as text only.
        /// </summary>
        private string _CMFTYPEDATA; public string CMFTYPEDATA { get { return _CMFTYPEDATA; } set { SetValue(ref _CMFTYPEDATA, value, nameof(CMFTYPEDATA)); } }
    }
}
