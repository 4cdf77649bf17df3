/*
 * One row of a report as ReportMakerCheckerOtherThanInstBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one maker-checker report row with entry, certificate, lock-in, rejection and
    /// closing-rate values. As in the other row classes, each property has a private field that its
    /// getter returns and that its setter passes by reference to SetValue with the name from
    /// nameof. Strings and double? values start null, ints start at 0 and DateTimes start at
    /// DateTime.MinValue.
    /// </summary>
    public class MakerCheckerRematSC : ModelBase<MakerCheckerRematSC>
    {
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// Transaction is a double? here, so a row may carry no transaction number at all. A check
        /// such as NTRANSACTION == 1 gives false for null rather than throwing.
        /// </summary>
        private double? _NTRANSACTION; public double? NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        /// <summary>
        /// The request form number is text while NRRNNUMBER below is an int, so a leading zero
        /// survives here, as in "007", but would become 7 in an int.
        /// </summary>
        private string _CRRFNUMBER; public string CRRFNUMBER { get { return _CRRFNUMBER; } set { SetValue(ref _CRRFNUMBER, value, nameof(CRRFNUMBER)); } }
        private int _NRRNNUMBER; public int NRRNNUMBER { get { return _NRRNNUMBER; } set { SetValue(ref _NRRNNUMBER, value, nameof(NRRNNUMBER)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// nameof passes "NCERTDINOMINATOR" exactly as written, so string lookups against this
        /// property must use the same text.
        /// </summary>
        private double? _NCERTDINOMINATOR; public double? NCERTDINOMINATOR { get { return _NCERTDINOMINATOR; } set { SetValue(ref _NCERTDINOMINATOR, value, nameof(NCERTDINOMINATOR)); } }
        private string _CRRNSTATUS; public string CRRNSTATUS { get { return _CRRNSTATUS; } set { SetValue(ref _CRRNSTATUS, value, nameof(CRRNSTATUS)); } }
        private string _CLOTTYPE; public string CLOTTYPE { get { return _CLOTTYPE; } set { SetValue(ref _CLOTTYPE, value, nameof(CLOTTYPE)); } }
        private DateTime _DLOCKINRELEASEDATE; public DateTime DLOCKINRELEASEDATE { get { return _DLOCKINRELEASEDATE; } set { SetValue(ref _DLOCKINRELEASEDATE, value, nameof(DLOCKINRELEASEDATE)); } }
        private int _NLOCKINCODE; public int NLOCKINCODE { get { return _NLOCKINCODE; } set { SetValue(ref _NLOCKINCODE, value, nameof(NLOCKINCODE)); } }
        private string _CLOCKINID; public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value, nameof(CLOCKINID)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CUPLOADSTATUS; public string CUPLOADSTATUS { get { return _CUPLOADSTATUS; } set { SetValue(ref _CUPLOADSTATUS, value, nameof(CUPLOADSTATUS)); } }
        private string _CREJREMARK; public string CREJREMARK { get { return _CREJREMARK; } set { SetValue(ref _CREJREMARK, value, nameof(CREJREMARK)); } }
        private DateTime _DCLOSEDATE; public DateTime DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        /// <summary>
        /// Accepted and rejected quantities are held as assigned, with no check in this class that
        /// they add up to NQUANTITY. A quantity of 100 with 60 accepted and 30 rejected raises no
        /// complaint here.
        /// </summary>
        private double? _NACCEPTEDQTY; public double? NACCEPTEDQTY { get { return _NACCEPTEDQTY; } set { SetValue(ref _NACCEPTEDQTY, value, nameof(NACCEPTEDQTY)); } }
        private double? _NDEMATREJECTEDQTY; public double? NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        /// <summary>
        /// The certificate number is an int, so values above 2,147,483,647 cannot be held.
        /// NQTYCERTIFICATENO below is a double? and has no such limit in that range.
        /// </summary>
        private int _NCERTIFICATENO; public int NCERTIFICATENO { get { return _NCERTIFICATENO; } set { SetValue(ref _NCERTIFICATENO, value, nameof(NCERTIFICATENO)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private double? _NQTYCERTIFICATENO; public double? NQTYCERTIFICATENO { get { return _NQTYCERTIFICATENO; } set { SetValue(ref _NQTYCERTIFICATENO, value, nameof(NQTYCERTIFICATENO)); } }
        private DateTime _DREJREMARKDATE; public DateTime DREJREMARKDATE { get { return _DREJREMARKDATE; } set { SetValue(ref _DREJREMARKDATE, value, nameof(DREJREMARKDATE)); } }
        /// <summary>
        /// Closing rate and transaction value are independent fields. The class never derives
        /// NTRANVALUE from NQUANTITY times NCLOSINGRATE, so a quantity of 10 at a rate of 2.5
        /// leaves NTRANVALUE at whatever was assigned, or null if nothing was.
        /// </summary>
        private double? _NCLOSINGRATE; public double? NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private double? _NTRANVALUE; public double? NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
    }
}
