/*
 * One row of a report as ReportMakerCheckerOtherThanInstBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Uses the same accessor pattern as MakerCheckerDematSC: each setter passes a ref to its
    /// backing field, the new value and the nameof string to SetValue from ModelBase, with
    /// MakerCheckerDestatSC as the type argument, so any behaviour on assignment lives in SetValue.
    /// </summary>
    public class MakerCheckerDestatSC : ModelBase<MakerCheckerDestatSC>
    {
        /// <summary>
        /// The member list overlaps with MakerCheckerDematSC but in a different order, and it has
        /// no NTRANSACTION or NSUBTRANSACTION. Each setter passes its own name, so reordering the
        /// declarations does not change which name goes with which field.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// DENTRYDATE and the other DateTime properties here cannot be null; an unset one reads 1
        /// January 0001, which compares earlier than any real date in range filters or sorts.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        /// <summary>
        /// NLOCKINCODE, NNOOFCERTIFICATES, NRTAID and NDRNNUMBER are ints that default to 0, so a
        /// zero cannot be told apart from a value that was never assigned.
        /// </summary>
        private int _NLOCKINCODE; public int NLOCKINCODE { get { return _NLOCKINCODE; } set { SetValue(ref _NLOCKINCODE, value, nameof(NLOCKINCODE)); } }
        private string _CLOCKINREMARKS; public string CLOCKINREMARKS { get { return _CLOCKINREMARKS; } set { SetValue(ref _CLOCKINREMARKS, value, nameof(CLOCKINREMARKS)); } }
        private DateTime _DLOCKINEXPIRYDATE; public DateTime DLOCKINEXPIRYDATE { get { return _DLOCKINEXPIRYDATE; } set { SetValue(ref _DLOCKINEXPIRYDATE, value, nameof(DLOCKINEXPIRYDATE)); } }
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CINTERNALDOCUMENTID; public string CINTERNALDOCUMENTID { get { return _CINTERNALDOCUMENTID; } set { SetValue(ref _CINTERNALDOCUMENTID, value, nameof(CINTERNALDOCUMENTID)); } }
        private DateTime _DDISPATCHDATE; public DateTime DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        private DateTime _DCOURIERDATE; public DateTime DCOURIERDATE { get { return _DCOURIERDATE; } set { SetValue(ref _DCOURIERDATE, value, nameof(DCOURIERDATE)); } }
        private string _CCONSIGNEENUMBER; public string CCONSIGNEENUMBER { get { return _CCONSIGNEENUMBER; } set { SetValue(ref _CCONSIGNEENUMBER, value, nameof(CCONSIGNEENUMBER)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// NQUANTITY, NACCEPTEDQTY and NDEMATREJECTEDQTY are separate nullable doubles, and nothing
        /// in this class keeps them consistent with each other. NACCEPTEDQTY + NDEMATREJECTEDQTY is
        /// null whenever either side is null; for example, 40 + null is null.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CFOLIONUMBER; public string CFOLIONUMBER { get { return _CFOLIONUMBER; } set { SetValue(ref _CFOLIONUMBER, value, nameof(CFOLIONUMBER)); } }
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        private string _CCOURIERNAME; public string CCOURIERNAME { get { return _CCOURIERNAME; } set { SetValue(ref _CCOURIERNAME, value, nameof(CCOURIERNAME)); } }
        private double? _NACCEPTEDQTY; public double? NACCEPTEDQTY { get { return _NACCEPTEDQTY; } set { SetValue(ref _NACCEPTEDQTY, value, nameof(NACCEPTEDQTY)); } }
        private double? _NDEMATREJECTEDQTY; public double? NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        /// <summary>
        /// DLASTUPDATE, DVERIFICATIONDATE and DCLOSEDATE follow the same non-nullable rule, so code
        /// that tests whether one of them has a date has to compare against default(DateTime), not
        /// null.
        /// </summary>
        private DateTime _DLASTUPDATE; public DateTime DLASTUPDATE { get { return _DLASTUPDATE; } set { SetValue(ref _DLASTUPDATE, value, nameof(DLASTUPDATE)); } }
        private DateTime _DVERIFICATIONDATE; public DateTime DVERIFICATIONDATE { get { return _DVERIFICATIONDATE; } set { SetValue(ref _DVERIFICATIONDATE, value, nameof(DVERIFICATIONDATE)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private string _CRTAREMARKS; public string CRTAREMARKS { get { return _CRTAREMARKS; } set { SetValue(ref _CRTAREMARKS, value, nameof(CRTAREMARKS)); } }
        private string _CLOCKINID; public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value, nameof(CLOCKINID)); } }
        private string _CDPREMARKS; public string CDPREMARKS { get { return _CDPREMARKS; } set { SetValue(ref _CDPREMARKS, value, nameof(CDPREMARKS)); } }
        private DateTime _DCLOSEDATE; public DateTime DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        /// <summary>
        /// String properties such as CDRNSTATUS and CQTYMODE start as null, and an empty string
        /// assigned to them is a different value from null. These accessors do no trimming or
        /// normalising before calling SetValue.
        /// </summary>
        private string _CDRNSTATUS; public string CDRNSTATUS { get { return _CDRNSTATUS; } set { SetValue(ref _CDRNSTATUS, value, nameof(CDRNSTATUS)); } }
        private string _CQTYMODE; public string CQTYMODE { get { return _CQTYMODE; } set { SetValue(ref _CQTYMODE, value, nameof(CQTYMODE)); } }
        private string _CINTREFNO; public string CINTREFNO { get { return _CINTREFNO; } set { SetValue(ref _CINTREFNO, value, nameof(CINTREFNO)); } }
        private int _NDRNNUMBER; public int NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        /// <summary>
        /// Like DREJDATE in MakerCheckerDematSC, DREJREMARKDATE reads DateTime.MinValue when it was
        /// never set.
        /// </summary>
        private DateTime _DREJREMARKDATE; public DateTime DREJREMARKDATE { get { return _DREJREMARKDATE; } set { SetValue(ref _DREJREMARKDATE, value, nameof(DREJREMARKDATE)); } }
        /// <summary>
        /// NCLOSINGRATE and NTRANVALUE close the list as in MakerCheckerDematSC; multiplying or
        /// adding them yields null if either operand is null, for instance null * 250.0 is null,
        /// not 0.
        /// </summary>
        private double? _NCLOSINGRATE; public double? NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private double? _NTRANVALUE; public double? NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
    }
}
