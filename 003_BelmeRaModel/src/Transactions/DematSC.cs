/*
 * One demat request as the demat screen loads it: DRF and DRN numbers, dates, client and holders,
 * security type, lock-in details, courier and dispatch details, ISIN, totals, maker and checker.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The request is a flat bag of settable values: every setter forwards its field by reference,
    /// the new value and its nameof name to SetValue from ModelBase, and every getter returns the
    /// field. Nothing in the class derives one member from another, so totals, full names and dates
    /// stay exactly as the filler sets them. Some members use mixed or lower case names, and nameof
    /// passes that exact spelling to SetValue.
    /// </summary>
    public class DematSC : ModelBase<DematSC>
    {
        /// <summary>
        /// CCHECKER and CMAKER are held side by side without any comparison between them.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCONSIGNEENUMBER; public string CCONSIGNEENUMBER { get { return _CCONSIGNEENUMBER; } set { SetValue(ref _CCONSIGNEENUMBER, value, nameof(CCONSIGNEENUMBER)); } }
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CCOURIERNAME; public string CCOURIERNAME { get { return _CCOURIERNAME; } set { SetValue(ref _CCOURIERNAME, value, nameof(CCOURIERNAME)); } }
        private string _CDISPATCHNAME; public string CDISPATCHNAME { get { return _CDISPATCHNAME; } set { SetValue(ref _CDISPATCHNAME, value, nameof(CDISPATCHNAME)); } }
        private string _CDOCUMENTDESC; public string CDOCUMENTDESC { get { return _CDOCUMENTDESC; } set { SetValue(ref _CDOCUMENTDESC, value, nameof(CDOCUMENTDESC)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// CENTRYTIME is a string kept apart from DENTRYDATE. Combining them into one moment needs
        /// parsing that this class does not do.
        /// </summary>
        private string _CENTRYTIME; public string CENTRYTIME { get { return _CENTRYTIME; } set { SetValue(ref _CENTRYTIME, value, nameof(CENTRYTIME)); } }
        /// <summary>
        /// CFEESCODE is text, while ChargesListSC.NFEESCODE is an int. Converting means parsing,
        /// for example int.Parse("12") gives 12, and non-numeric text throws FormatException.
        /// </summary>
        private string _CFEESCODE; public string CFEESCODE { get { return _CFEESCODE; } set { SetValue(ref _CFEESCODE, value, nameof(CFEESCODE)); } }
        private string _CGENREMARK; public string CGENREMARK { get { return _CGENREMARK; } set { SetValue(ref _CGENREMARK, value, nameof(CGENREMARK)); } }
        private string _CINTERNALDOCUMENTID; public string CINTERNALDOCUMENTID { get { return _CINTERNALDOCUMENTID; } set { SetValue(ref _CINTERNALDOCUMENTID, value, nameof(CINTERNALDOCUMENTID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The lock-in code, remarks and status are free strings with no allowed values enforced.
        /// The matching expiry date is nullable, so a lock-in without an expiry holds null.
        /// </summary>
        private string _CLOCKINCODE; public string CLOCKINCODE { get { return _CLOCKINCODE; } set { SetValue(ref _CLOCKINCODE, value, nameof(CLOCKINCODE)); } }
        private string _CLOCKINREMARKS; public string CLOCKINREMARKS { get { return _CLOCKINREMARKS; } set { SetValue(ref _CLOCKINREMARKS, value, nameof(CLOCKINREMARKS)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CSECURITYTYPEDESCRIPTION; public string CSECURITYTYPEDESCRIPTION { get { return _CSECURITYTYPEDESCRIPTION; } set { SetValue(ref _CSECURITYTYPEDESCRIPTION, value, nameof(CSECURITYTYPEDESCRIPTION)); } }
        /// <summary>
        /// CSHFULLNAME is not assembled from the first, middle and last name members. The four are
        /// set independently, as are the matching third holder members.
        /// </summary>
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        private string _CSHFULLNAME; public string CSHFULLNAME { get { return _CSHFULLNAME; } set { SetValue(ref _CSHFULLNAME, value, nameof(CSHFULLNAME)); } }
        private string _CSHLASTNAME; public string CSHLASTNAME { get { return _CSHLASTNAME; } set { SetValue(ref _CSHLASTNAME, value, nameof(CSHLASTNAME)); } }
        private string _CSHMIDDLENAME; public string CSHMIDDLENAME { get { return _CSHMIDDLENAME; } set { SetValue(ref _CSHMIDDLENAME, value, nameof(CSHMIDDLENAME)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        private string _CTHFULLNAME; public string CTHFULLNAME { get { return _CTHFULLNAME; } set { SetValue(ref _CTHFULLNAME, value, nameof(CTHFULLNAME)); } }
        private string _CTHLASTNAME; public string CTHLASTNAME { get { return _CTHLASTNAME; } set { SetValue(ref _CTHLASTNAME, value, nameof(CTHLASTNAME)); } }
        private string _CTHMIDDLENAME; public string CTHMIDDLENAME { get { return _CTHMIDDLENAME; } set { SetValue(ref _CTHMIDDLENAME, value, nameof(CTHMIDDLENAME)); } }
        /// <summary>
        /// DCOURIERDATE and DDISPATCHDATE are nullable and read null when absent. DDATEOFRECEIPT
        /// and DENTRYDATE are not nullable and read DateTime.MinValue when unset.
        /// </summary>
        private DateTime? _DCOURIERDATE; public DateTime? DCOURIERDATE { get { return _DCOURIERDATE; } set { SetValue(ref _DCOURIERDATE, value, nameof(DCOURIERDATE)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private DateTime? _DDISPATCHDATE; public DateTime? DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private DateTime? _DLOCKINEXPIRYDATE; public DateTime? DLOCKINEXPIRYDATE { get { return _DLOCKINEXPIRYDATE; } set { SetValue(ref _DLOCKINEXPIRYDATE, value, nameof(DLOCKINEXPIRYDATE)); } }
        /// <summary>
        /// NDRNNUMBER is a long here but an int? in DematRejectRemarkSC, so copying it there needs
        /// an explicit cast.
        /// </summary>
        private long _NDRNNUMBER; public long NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        /// <summary>
        /// NENTRYMETHOD is an int with no range checked here, and it reads 0 when unset.
        /// </summary>
        private int _NENTRYMETHOD; public int NENTRYMETHOD { get { return _NENTRYMETHOD; } set { SetValue(ref _NENTRYMETHOD, value, nameof(NENTRYMETHOD)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NISINPAIDUPVAL is a double stored as given and is not used in any computation within the
        /// class.
        /// </summary>
        private double _NISINPAIDUPVAL; public double NISINPAIDUPVAL { get { return _NISINPAIDUPVAL; } set { SetValue(ref _NISINPAIDUPVAL, value, nameof(NISINPAIDUPVAL)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        /// <summary>
        /// NTotalCertificate and NTotalQuantity are plain stored values, not sums. Three
        /// certificates of 100 each show 3 and 300 only if the filler assigns those numbers. Their
        /// mixed case is the exact name nameof hands to SetValue.
        /// </summary>
        private int _NTotalCertificate; public int NTotalCertificate { get { return _NTotalCertificate; } set { SetValue(ref _NTotalCertificate, value, nameof(NTotalCertificate)); } }
        private double _NTotalQuantity; public double NTotalQuantity { get { return _NTotalQuantity; } set { SetValue(ref _NTotalQuantity, value, nameof(NTotalQuantity)); } }
        /// <summary>
        /// creject and cstatusflag are lower case strings with no allowed values enforced. nameof
        /// passes them to SetValue in that lower case spelling.
        /// </summary>
        private string _creject; public string creject { get { return _creject; } set { SetValue(ref _creject, value, nameof(creject)); } }
        private string _cstatusflag; public string cstatusflag { get { return _cstatusflag; } set { SetValue(ref _cstatusflag, value, nameof(cstatusflag)); } }
    }
}
