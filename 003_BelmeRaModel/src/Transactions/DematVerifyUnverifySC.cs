/*
 * One demat or destat request shown for verification, with the rejection code, remark and date
 * set when it is rejected.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Rows are mutable and set one property at a time. Every setter goes through the base class's
    /// SetValue with a nameof-derived name, so renaming a property renames the string too, and
    /// writing a backing field directly skips that call.
    /// </summary>
    public class DematVerifyUnverifySC : ModelBase<DematVerifyUnverifySC>
    {
        /// <summary>
        /// The certificate number range is held as two free strings, so no ordering or numeric
        /// comparison between the from and to values happens here. Comparing them as strings orders
        /// them character by character, so "9" sorts after "10".
        /// </summary>
        private string _CCERTIFICATENUMBER; public string CCERTIFICATENUMBER { get { return _CCERTIFICATENUMBER; } set { SetValue(ref _CCERTIFICATENUMBER, value, nameof(CCERTIFICATENUMBER)); } }
        private string _CCERTIFICATENUMBERTO; public string CCERTIFICATENUMBERTO { get { return _CCERTIFICATENUMBERTO; } set { SetValue(ref _CCERTIFICATENUMBERTO, value, nameof(CCERTIFICATENUMBERTO)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// The start and end distinctive numbers are likewise strings, with no check that the start
        /// is not above the end.
        /// </summary>
        private string _CENDDISTINCTIVENO; public string CENDDISTINCTIVENO { get { return _CENDDISTINCTIVENO; } set { SetValue(ref _CENDDISTINCTIVENO, value, nameof(CENDDISTINCTIVENO)); } }
        private string _CFOLIONUMBER; public string CFOLIONUMBER { get { return _CFOLIONUMBER; } set { SetValue(ref _CFOLIONUMBER, value, nameof(CFOLIONUMBER)); } }
        private string _CINTERNALDOCUMENTID; public string CINTERNALDOCUMENTID { get { return _CINTERNALDOCUMENTID; } set { SetValue(ref _CINTERNALDOCUMENTID, value, nameof(CINTERNALDOCUMENTID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// Lock-in code, remarks, status and expiry date sit side by side, and no rule here ties
        /// the expiry date to the status.
        /// </summary>
        private string _CLOCKINCODE; public string CLOCKINCODE { get { return _CLOCKINCODE; } set { SetValue(ref _CLOCKINCODE, value, nameof(CLOCKINCODE)); } }
        private string _CLOCKINREMARKS; public string CLOCKINREMARKS { get { return _CLOCKINREMARKS; } set { SetValue(ref _CLOCKINREMARKS, value, nameof(CLOCKINREMARKS)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CQTYMODE; public string CQTYMODE { get { return _CQTYMODE; } set { SetValue(ref _CQTYMODE, value, nameof(CQTYMODE)); } }
        /// <summary>
        /// Rejection is held twice, as the string CREJCODE and the int NREJCTIONCODE. This class
        /// does not keep the two in step, so each holds only what it was last set to.
        /// </summary>
        private string _CREJCODE; public string CREJCODE { get { return _CREJCODE; } set { SetValue(ref _CREJCODE, value, nameof(CREJCODE)); } }
        private string _CREJREMARK; public string CREJREMARK { get { return _CREJREMARK; } set { SetValue(ref _CREJREMARK, value, nameof(CREJREMARK)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        private string _CSTARTDISTINCTIVENO; public string CSTARTDISTINCTIVENO { get { return _CSTARTDISTINCTIVENO; } set { SetValue(ref _CSTARTDISTINCTIVENO, value, nameof(CSTARTDISTINCTIVENO)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        /// <summary>
        /// Receipt and dispatch dates are nullable, but DENTRYDATE and DREJDATE are not. A row
        /// whose DREJDATE is never set therefore carries DateTime.MinValue there, not null.
        /// </summary>
        private DateTime? _DDATEOFRECEIPT; public DateTime? DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private DateTime? _DDISPATCHDATE; public DateTime? DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private DateTime? _DLOCKINEXPIRYDATE; public DateTime? DLOCKINEXPIRYDATE { get { return _DLOCKINEXPIRYDATE; } set { SetValue(ref _DLOCKINEXPIRYDATE, value, nameof(DLOCKINEXPIRYDATE)); } }
        private DateTime _DREJDATE; public DateTime DREJDATE { get { return _DREJDATE; } set { SetValue(ref _DREJDATE, value, nameof(DREJDATE)); } }
        /// <summary>
        /// The closing value, paid-up value and NVALUE are doubles, with no relation enforced among
        /// them or to the quantities.
        /// </summary>
        private double _NCLOSINGVALUE; public double NCLOSINGVALUE { get { return _NCLOSINGVALUE; } set { SetValue(ref _NCLOSINGVALUE, value, nameof(NCLOSINGVALUE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private double _NISINPAIDUPVAL; public double NISINPAIDUPVAL { get { return _NISINPAIDUPVAL; } set { SetValue(ref _NISINPAIDUPVAL, value, nameof(NISINPAIDUPVAL)); } }
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        /// <summary>
        /// NQUANTITY is double? while NQUANTITYTOTAL is double, so an unset quantity reads as null
        /// but an unset total reads as 0. Summing NQUANTITY values across rows needs
        /// GetValueOrDefault or a null check.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NQUANTITYTOTAL; public double NQUANTITYTOTAL { get { return _NQUANTITYTOTAL; } set { SetValue(ref _NQUANTITYTOTAL, value, nameof(NQUANTITYTOTAL)); } }
        /// <summary>
        /// NREJCTIONCODE keeps its name as spelled, and nameof passes that exact spelling to
        /// SetValue.
        /// </summary>
        private int _NREJCTIONCODE; public int NREJCTIONCODE { get { return _NREJCTIONCODE; } set { SetValue(ref _NREJCTIONCODE, value, nameof(NREJCTIONCODE)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
        /// <summary>
        /// SELECTION is a bool that starts false on every new row, and nothing here links it to any
        /// other field.
        /// </summary>
        private bool _SELECTION; public bool SELECTION { get { return _SELECTION; } set { SetValue(ref _SELECTION, value, nameof(SELECTION)); } }
        /// <summary>
        /// The lower-case name is passed through nameof exactly as written, so anything that looks
        /// this property up by name must use the same spelling and case.
        /// </summary>
        private string _ctypeofsecurities; public string ctypeofsecurities { get { return _ctypeofsecurities; } set { SetValue(ref _ctypeofsecurities, value, nameof(ctypeofsecurities)); } }
    }
}
