/*
 * One row of a report as ReportMakerCheckerOtherThanInstBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Uses the same accessor pattern as the other models in this folder. Getters return the
    /// backing field, setters pass it by reference with the value and the nameof name to the
    /// inherited SetValue, and the class names itself as ModelBase's type argument.
    /// </summary>
    public class MakerCheckerMarginPledgeSC : ModelBase<MakerCheckerMarginPledgeSC>
    {
        /// <summary>
        /// The 33 properties here match MakerCheckerMarginRePledgeSC in name, type and order, yet
        /// the two are unrelated types. Neither can be assigned to the other, and an edit to one
        /// does not reach the other.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// NSERIALNO and NPLEDGESEQUENCENO are ints that read 0 until set, while NSUBTRANSACTION
        /// between them is a nullable double that reads null.
        /// </summary>
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private double? _NSUBTRANSACTION; public double? NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        /// <summary>
        /// DPLEDGESETUPDATE, DPLEDGEEXECDATE, DPLEDGEEXPDATE and DDATEOFRECEIPT are non-nullable,
        /// so an unassigned one holds 1 January 0001, and a test such as DPLEDGEEXPDATE &lt;
        /// DateTime.Today is true for it.
        /// </summary>
        private DateTime _DPLEDGESETUPDATE; public DateTime DPLEDGESETUPDATE { get { return _DPLEDGESETUPDATE; } set { SetValue(ref _DPLEDGESETUPDATE, value, nameof(DPLEDGESETUPDATE)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        private DateTime _DPLEDGEEXECDATE; public DateTime DPLEDGEEXECDATE { get { return _DPLEDGEEXECDATE; } set { SetValue(ref _DPLEDGEEXECDATE, value, nameof(DPLEDGEEXECDATE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        /// <summary>
        /// NPLEDGEVALUE, like NQUANTITY and NTRANVALUE, is a nullable double, and nothing in this
        /// class derives one from another. Any arithmetic with a null operand gives null; for
        /// example, 1500.0 + null is null.
        /// </summary>
        private double? _NPLEDGEVALUE; public double? NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private string _CLOCKINID; public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value, nameof(CLOCKINID)); } }
        private string _CCDSLPLEDGECODE; public string CCDSLPLEDGECODE { get { return _CCDSLPLEDGECODE; } set { SetValue(ref _CCDSLPLEDGECODE, value, nameof(CCDSLPLEDGECODE)); } }
        private string _CCDSLPLEDGESUBCODE; public string CCDSLPLEDGESUBCODE { get { return _CCDSLPLEDGESUBCODE; } set { SetValue(ref _CCDSLPLEDGESUBCODE, value, nameof(CCDSLPLEDGESUBCODE)); } }
        private string _CPLEDGEIDENTFIER; public string CPLEDGEIDENTFIER { get { return _CPLEDGEIDENTFIER; } set { SetValue(ref _CPLEDGEIDENTFIER, value, nameof(CPLEDGEIDENTFIER)); } }
        /// <summary>
        /// NEXCHNGEID, NCCID and NREASONCODE are ints, so 0 is their unset value and cannot be told
        /// apart from an assigned zero.
        /// </summary>
        private int _NEXCHNGEID; public int NEXCHNGEID { get { return _NEXCHNGEID; } set { SetValue(ref _NEXCHNGEID, value, nameof(NEXCHNGEID)); } }
        private int _NCCID; public int NCCID { get { return _NCCID; } set { SetValue(ref _NCCID, value, nameof(NCCID)); } }
        /// <summary>
        /// CUCC, CSEGMENTCODE, CCMID, CTMID and CENTITY are strings that start as null; the
        /// accessors themselves do no trimming, length check or case change before passing the
        /// value to SetValue.
        /// </summary>
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private string _CENTITY; public string CENTITY { get { return _CENTITY; } set { SetValue(ref _CENTITY, value, nameof(CENTITY)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private string _CTRANSACTIONSTATUSCODE; public string CTRANSACTIONSTATUSCODE { get { return _CTRANSACTIONSTATUSCODE; } set { SetValue(ref _CTRANSACTIONSTATUSCODE, value, nameof(CTRANSACTIONSTATUSCODE)); } }
        /// <summary>
        /// NREASONCODE is an int, while CTRANSACTIONSTATUSCODE and CMASTERPOAID around it are
        /// strings, so only the strings can be null when unset.
        /// </summary>
        private int _NREASONCODE; public int NREASONCODE { get { return _NREASONCODE; } set { SetValue(ref _NREASONCODE, value, nameof(NREASONCODE)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private double? _NTRANVALUE; public double? NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
    }
}
