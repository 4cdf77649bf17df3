/*
 * One restat request: client, ISIN, quantity, mutual fund, lock-in and status details.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Twenty-eight properties, each written through the inherited SetValue with its backing field
    /// by ref and its nameof name. Names mix upper-case and mixed-case forms, such as CLockinID
    /// beside CLOCKINCODE, and must be used exactly as declared.
    /// </summary>
    public class RestateSC : ModelBase<RestateSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CENTRYTYPE, CFEESCODE, CMFTYPE, CSTATUSFLAG and CTRANTYPE are plain strings, so at the
        /// type level any text can be assigned.
        /// </summary>
        private string _CENTRYTYPE; public string CENTRYTYPE { get { return _CENTRYTYPE; } set { SetValue(ref _CENTRYTYPE, value, nameof(CENTRYTYPE)); } }
        private string _CFEESCODE; public string CFEESCODE { get { return _CFEESCODE; } set { SetValue(ref _CFEESCODE, value, nameof(CFEESCODE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CLOCKINCODE; public string CLOCKINCODE { get { return _CLOCKINCODE; } set { SetValue(ref _CLOCKINCODE, value, nameof(CLOCKINCODE)); } }
        private string _CLOCKINREASON; public string CLOCKINREASON { get { return _CLOCKINREASON; } set { SetValue(ref _CLOCKINREASON, value, nameof(CLOCKINREASON)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        /// <summary>
        /// CLockinID is mixed-case among upper-case members, while RestatVerifyUnVerifySC spells
        /// its member CLOCKINID. Name-based copying between the classes must allow for that, since
        /// C# member names are case-sensitive.
        /// </summary>
        private string _CLockinID; public string CLockinID { get { return _CLockinID; } set { SetValue(ref _CLockinID, value, nameof(CLockinID)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CMFRRFNUMBER; public string CMFRRFNUMBER { get { return _CMFRRFNUMBER; } set { SetValue(ref _CMFRRFNUMBER, value, nameof(CMFRRFNUMBER)); } }
        private string _CMFTYPE; public string CMFTYPE { get { return _CMFTYPE; } set { SetValue(ref _CMFTYPE, value, nameof(CMFTYPE)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSECURITYTYPEDESCRIPTION; public string CSECURITYTYPEDESCRIPTION { get { return _CSECURITYTYPEDESCRIPTION; } set { SetValue(ref _CSECURITYTYPEDESCRIPTION, value, nameof(CSECURITYTYPEDESCRIPTION)); } }
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CTHFIRSTNAME; public string CTHFIRSTNAME { get { return _CTHFIRSTNAME; } set { SetValue(ref _CTHFIRSTNAME, value, nameof(CTHFIRSTNAME)); } }
        private string _CTRANTYPE; public string CTRANTYPE { get { return _CTRANTYPE; } set { SetValue(ref _CTRANTYPE, value, nameof(CTRANTYPE)); } }
        /// <summary>
        /// DDATEOFRECEIPT and DENTRYDATE are non-nullable and read DateTime.MinValue when
        /// unassigned. The DDATEOFRECEIPT of RestatVerifyUnVerifySC is DateTime?, so it needs a
        /// null fallback before assignment here.
        /// </summary>
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        /// <summary>
        /// Nullable, so a request without a lock-in release date holds null.
        /// </summary>
        private DateTime? _DLOCKINRELEASEDATE; public DateTime? DLOCKINRELEASEDATE { get { return _DLOCKINRELEASEDATE; } set { SetValue(ref _DLOCKINRELEASEDATE, value, nameof(DLOCKINRELEASEDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NISINPAIDUPVAL, NMFAMOUNT and NQUANTITY are nullable doubles, so each can be absent.
        /// Arithmetic on double? values yields null if either side is null, e.g. a NQUANTITY of 100
        /// times a null NISINPAIDUPVAL gives null, not 0.
        /// </summary>
        private double? _NISINPAIDUPVAL; public double? NISINPAIDUPVAL { get { return _NISINPAIDUPVAL; } set { SetValue(ref _NISINPAIDUPVAL, value, nameof(NISINPAIDUPVAL)); } }
        private double? _NMFAMOUNT; public double? NMFAMOUNT { get { return _NMFAMOUNT; } set { SetValue(ref _NMFAMOUNT, value, nameof(NMFAMOUNT)); } }
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NRRNNUMBER and NTRANSACTION are int. RestatVerifyUnVerifySC stores NTRANSACTION as long,
        /// so assigning from it here needs an explicit cast.
        /// </summary>
        private int _NRRNNUMBER; public int NRRNNUMBER { get { return _NRRNNUMBER; } set { SetValue(ref _NRRNNUMBER, value, nameof(NRRNNUMBER)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
