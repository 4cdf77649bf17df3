/*
 * One row of a report as ReportMakerCheckerOtherThanInstBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Every property below follows one pattern: the getter returns its private backing field
    /// directly, and the setter passes that field by reference, the incoming value and the
    /// property's own name to SetValue. SetValue is inherited from ModelBase, which takes this
    /// class itself as its generic argument, so whatever SetValue does decides how the field is
    /// updated.
    /// </summary>
    public class MakerCheckerDematSC : ModelBase<MakerCheckerDematSC>
    {
        /// <summary>
        /// The name string comes from nameof, so renaming a property changes the name SetValue
        /// receives without any literal to edit; string properties such as CMAKER and CCHECKER
        /// start as null until assigned.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// NTRANSACTION and NSUBTRANSACTION are nullable doubles, so they can hold null. NDRNNUMBER
        /// two lines down is a plain int and reads 0 when never set.
        /// </summary>
        private double? _NTRANSACTION; public double? NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private double? _NSUBTRANSACTION; public double? NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// DENTRYDATE is a DateTime value, not DateTime?, so it cannot hold null. An instance whose
        /// date was never assigned reads default(DateTime), which is 1 January 0001 at midnight and
        /// sorts before any real date.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private int _NDRNNUMBER; public int NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// Arithmetic on nullable doubles passes null through: if NQUANTITY is null, NQUANTITY * 2
        /// is null rather than 0, and NQUANTITY &gt; 0 is false, so callers that total these values
        /// have to handle null explicitly, for example with GetValueOrDefault.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CSTARTDISTINCTIVENO; public string CSTARTDISTINCTIVENO { get { return _CSTARTDISTINCTIVENO; } set { SetValue(ref _CSTARTDISTINCTIVENO, value, nameof(CSTARTDISTINCTIVENO)); } }
        private string _CENDDISTINCTIVENO; public string CENDDISTINCTIVENO { get { return _CENDDISTINCTIVENO; } set { SetValue(ref _CENDDISTINCTIVENO, value, nameof(CENDDISTINCTIVENO)); } }
        private string _CFOLIONUMBER; public string CFOLIONUMBER { get { return _CFOLIONUMBER; } set { SetValue(ref _CFOLIONUMBER, value, nameof(CFOLIONUMBER)); } }
        private string _CCERTIFICATENUMBER; public string CCERTIFICATENUMBER { get { return _CCERTIFICATENUMBER; } set { SetValue(ref _CCERTIFICATENUMBER, value, nameof(CCERTIFICATENUMBER)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        /// <summary>
        /// NLOCKINCODE, and NNOOFCERTIFICATES further down, are plain ints, so zero is both their
        /// unset value and an ordinary value, and nothing in this class tells the two apart.
        /// </summary>
        private int _NLOCKINCODE; public int NLOCKINCODE { get { return _NLOCKINCODE; } set { SetValue(ref _NLOCKINCODE, value, nameof(NLOCKINCODE)); } }
        private string _CLOCKINREMARKS; public string CLOCKINREMARKS { get { return _CLOCKINREMARKS; } set { SetValue(ref _CLOCKINREMARKS, value, nameof(CLOCKINREMARKS)); } }
        /// <summary>
        /// DLOCKINEXPIRYDATE, DDISPATCHDATE, DCOURIERDATE, DREJDATE and DDATEOFRECEIPT also cannot
        /// be null. A check such as DLOCKINEXPIRYDATE &lt; DateTime.Today is therefore true for an
        /// unset date, because DateTime.MinValue comes before every other date.
        /// </summary>
        private DateTime _DLOCKINEXPIRYDATE; public DateTime DLOCKINEXPIRYDATE { get { return _DLOCKINEXPIRYDATE; } set { SetValue(ref _DLOCKINEXPIRYDATE, value, nameof(DLOCKINEXPIRYDATE)); } }
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CINTERNALDOCUMENTID; public string CINTERNALDOCUMENTID { get { return _CINTERNALDOCUMENTID; } set { SetValue(ref _CINTERNALDOCUMENTID, value, nameof(CINTERNALDOCUMENTID)); } }
        private DateTime _DDISPATCHDATE; public DateTime DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        private string _CCERTIFICATENUMBERTO; public string CCERTIFICATENUMBERTO { get { return _CCERTIFICATENUMBERTO; } set { SetValue(ref _CCERTIFICATENUMBERTO, value, nameof(CCERTIFICATENUMBERTO)); } }
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        private DateTime _DCOURIERDATE; public DateTime DCOURIERDATE { get { return _DCOURIERDATE; } set { SetValue(ref _DCOURIERDATE, value, nameof(DCOURIERDATE)); } }
        private string _CCONSIGNEENUMBER; public string CCONSIGNEENUMBER { get { return _CCONSIGNEENUMBER; } set { SetValue(ref _CCONSIGNEENUMBER, value, nameof(CCONSIGNEENUMBER)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private DateTime _DREJDATE; public DateTime DREJDATE { get { return _DREJDATE; } set { SetValue(ref _DREJDATE, value, nameof(DREJDATE)); } }
        private string _CREJCODE; public string CREJCODE { get { return _CREJCODE; } set { SetValue(ref _CREJCODE, value, nameof(CREJCODE)); } }
        private string _CREJREMARK; public string CREJREMARK { get { return _CREJREMARK; } set { SetValue(ref _CREJREMARK, value, nameof(CREJREMARK)); } }
        private string _CDESTINATION; public string CDESTINATION { get { return _CDESTINATION; } set { SetValue(ref _CDESTINATION, value, nameof(CDESTINATION)); } }
        private int _NLOTNO; public int NLOTNO { get { return _NLOTNO; } set { SetValue(ref _NLOTNO, value, nameof(NLOTNO)); } }
        private string _CGENREMARK; public string CGENREMARK { get { return _CGENREMARK; } set { SetValue(ref _CGENREMARK, value, nameof(CGENREMARK)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private string _CDOCUMENTTYPE; public string CDOCUMENTTYPE { get { return _CDOCUMENTTYPE; } set { SetValue(ref _CDOCUMENTTYPE, value, nameof(CDOCUMENTTYPE)); } }
        /// <summary>
        /// NCLOSINGRATE and NTRANVALUE are nullable like the other double properties; of the six
        /// models in this folder, only this class and MakerCheckerDestatSC carry NCLOSINGRATE.
        /// </summary>
        private double? _NCLOSINGRATE; public double? NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private double? _NTRANVALUE; public double? NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
    }
}
