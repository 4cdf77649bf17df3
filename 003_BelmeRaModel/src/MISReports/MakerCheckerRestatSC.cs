/*
 * One row of a report as ReportMakerCheckerOtherThanInstBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one maker-checker report row with entry, lock-in, type, amount, rejection date and
    /// closing-rate values. Each property's getter returns its private field, and its setter passes
    /// that field by reference to SetValue with the property name. Unassigned strings and double?
    /// values are null, ints are 0 and DateTimes are DateTime.MinValue.
    /// </summary>
    public class MakerCheckerRestatSC : ModelBase<MakerCheckerRestatSC>
    {
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private double? _NTRANSACTION; public double? NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private string _CMFRRFNUMBER; public string CMFRRFNUMBER { get { return _CMFRRFNUMBER; } set { SetValue(ref _CMFRRFNUMBER, value, nameof(CMFRRFNUMBER)); } }
        private int _NRRNNUMBER; public int NRRNNUMBER { get { return _NRRNNUMBER; } set { SetValue(ref _NRRNNUMBER, value, nameof(NRRNNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// CALLQTYFLAG is kept as a string next to NQUANTITY. The class does not tie one to the
        /// other, so each holds whatever was assigned to it.
        /// </summary>
        private string _CALLQTYFLAG; public string CALLQTYFLAG { get { return _CALLQTYFLAG; } set { SetValue(ref _CALLQTYFLAG, value, nameof(CALLQTYFLAG)); } }
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CLOCKINID; public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value, nameof(CLOCKINID)); } }
        /// <summary>
        /// The lock-in code starts at 0 and the lock-in release date at DateTime.MinValue when not
        /// set, so a row with no lock-in shows those values rather than null.
        /// </summary>
        private int _NLOCKINCODE; public int NLOCKINCODE { get { return _NLOCKINCODE; } set { SetValue(ref _NLOCKINCODE, value, nameof(NLOCKINCODE)); } }
        private DateTime _DLOCKINRELEASEDATE; public DateTime DLOCKINRELEASEDATE { get { return _DLOCKINRELEASEDATE; } set { SetValue(ref _DLOCKINRELEASEDATE, value, nameof(DLOCKINRELEASEDATE)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CMFTYPE; public string CMFTYPE { get { return _CMFTYPE; } set { SetValue(ref _CMFTYPE, value, nameof(CMFTYPE)); } }
        /// <summary>
        /// NMFAMOUNT is a double?, so an absent amount is null and NMFAMOUNT.GetValueOrDefault()
        /// gives 0 in that case. A value such as 1234.5 stays exactly 1234.5, because double holds
        /// it exactly.
        /// </summary>
        private double? _NMFAMOUNT; public double? NMFAMOUNT { get { return _NMFAMOUNT; } set { SetValue(ref _NMFAMOUNT, value, nameof(NMFAMOUNT)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        /// <summary>
        /// CTRANTYPE is text, separate from the numeric NTRANSACTION above. The class keeps both
        /// and makes no mapping between them.
        /// </summary>
        private string _CTRANTYPE; public string CTRANTYPE { get { return _CTRANTYPE; } set { SetValue(ref _CTRANTYPE, value, nameof(CTRANTYPE)); } }
        private DateTime _DREJREMARKDATE; public DateTime DREJREMARKDATE { get { return _DREJREMARKDATE; } set { SetValue(ref _DREJREMARKDATE, value, nameof(DREJREMARKDATE)); } }
        private double? _NCLOSINGRATE; public double? NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private double? _NTRANVALUE; public double? NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
    }
}
