/*
 * One destat request as the destat screen loads it: DRF number, dates, security type, client and
 * holders, lock-in, dispatch and courier details, remarks, status, firm and fee code.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every field is set independently through the base class's SetValue with its nameof name.
    /// Nothing in the class checks that related fields, such as the courier details or the lock-in
    /// data, are filled together.
    /// </summary>
    public class DestatSC : ModelBase<DestatSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// Consignee number, courier code and courier name are free strings and DCOURIERDATE is
        /// nullable, so any of the four may be absent on its own.
        /// </summary>
        private string _CCONSIGNEENUMBER; public string CCONSIGNEENUMBER { get { return _CCONSIGNEENUMBER; } set { SetValue(ref _CCONSIGNEENUMBER, value, nameof(CCONSIGNEENUMBER)); } }
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CCOURIERNAME; public string CCOURIERNAME { get { return _CCOURIERNAME; } set { SetValue(ref _CCOURIERNAME, value, nameof(CCOURIERNAME)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// CFEESCODE is a string kept as given, and no fee is computed from it here.
        /// </summary>
        private string _CFEESCODE; public string CFEESCODE { get { return _CFEESCODE; } set { SetValue(ref _CFEESCODE, value, nameof(CFEESCODE)); } }
        private string _CINTERNALDOCUMENTID; public string CINTERNALDOCUMENTID { get { return _CINTERNALDOCUMENTID; } set { SetValue(ref _CINTERNALDOCUMENTID, value, nameof(CINTERNALDOCUMENTID)); } }
        /// <summary>
        /// Lock-in code, remarks and status are strings and DLOCKINEXPIRYDATE is nullable, so a
        /// request can carry a lock-in status with no expiry date.
        /// </summary>
        private string _CLOCKINCODE; public string CLOCKINCODE { get { return _CLOCKINCODE; } set { SetValue(ref _CLOCKINCODE, value, nameof(CLOCKINCODE)); } }
        private string _CLOCKINREMARKS; public string CLOCKINREMARKS { get { return _CLOCKINREMARKS; } set { SetValue(ref _CLOCKINREMARKS, value, nameof(CLOCKINREMARKS)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        /// <summary>
        /// The SH and TH groups each split a name into first, middle and last parts. Unset parts
        /// stay null, so building a full name needs a null check on each part.
        /// </summary>
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        private string _CSHLASTNAME; public string CSHLASTNAME { get { return _CSHLASTNAME; } set { SetValue(ref _CSHLASTNAME, value, nameof(CSHLASTNAME)); } }
        private string _CSHMIDDLENAME; public string CSHMIDDLENAME { get { return _CSHMIDDLENAME; } set { SetValue(ref _CSHMIDDLENAME, value, nameof(CSHMIDDLENAME)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        private string _CTHLASTNAME; public string CTHLASTNAME { get { return _CTHLASTNAME; } set { SetValue(ref _CTHLASTNAME, value, nameof(CTHLASTNAME)); } }
        private string _CTHMIDDLENAME; public string CTHMIDDLENAME { get { return _CTHMIDDLENAME; } set { SetValue(ref _CTHMIDDLENAME, value, nameof(CTHMIDDLENAME)); } }
        /// <summary>
        /// DDATEOFRECEIPT and DENTRYDATE are non-nullable, while DCOURIERDATE, DDISPATCHDATE and
        /// DLOCKINEXPIRYDATE are nullable. An unset non-nullable date reads as DateTime.MinValue
        /// and an unset nullable one as null. DDATEOFRECEIPT is DateTime? on the status and verify
        /// rows but DateTime here, so copying it from those rows needs a null check.
        /// </summary>
        private DateTime? _DCOURIERDATE; public DateTime? DCOURIERDATE { get { return _DCOURIERDATE; } set { SetValue(ref _DCOURIERDATE, value, nameof(DCOURIERDATE)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private DateTime? _DDISPATCHDATE; public DateTime? DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private DateTime? _DLOCKINEXPIRYDATE; public DateTime? DLOCKINEXPIRYDATE { get { return _DLOCKINEXPIRYDATE; } set { SetValue(ref _DLOCKINEXPIRYDATE, value, nameof(DLOCKINEXPIRYDATE)); } }
        /// <summary>
        /// NENTRYMETHOD is a plain int with no range check, so an unset request carries 0.
        /// </summary>
        private int _NENTRYMETHOD; public int NENTRYMETHOD { get { return _NENTRYMETHOD; } set { SetValue(ref _NENTRYMETHOD, value, nameof(NENTRYMETHOD)); } }
        /// <summary>
        /// NFIRMNUMBER is an int here but a long on the re-pledge request, so a value copied from
        /// there needs an explicit cast.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
