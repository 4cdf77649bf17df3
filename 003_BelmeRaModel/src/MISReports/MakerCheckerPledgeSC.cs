/*
 * One row of a report as ReportMakerCheckerOtherThanInstBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one pledge row of the maker-checker report in private fields behind public properties.
    /// Each getter returns its field, and each setter passes that field by reference to SetValue
    /// together with the property name from nameof. The class names itself as the type argument of
    /// ModelBase. Until they are assigned, strings and double? values are null, ints are 0 and
    /// DateTimes are DateTime.MinValue.
    /// </summary>
    public class MakerCheckerPledgeSC : ModelBase<MakerCheckerPledgeSC>
    {
        /// <summary>
        /// The maker and checker are two independent strings. Nothing here requires them to differ
        /// or to be filled, and an unassigned one reads as null.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// Being a plain int, an unassigned serial number reads 0, so in this class a zero cannot
        /// be told apart from a serial number that was never set.
        /// </summary>
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        /// <summary>
        /// DateTime is not nullable, so a missing transaction date cannot be stored as null. If
        /// nothing is assigned, the property stays at DateTime.MinValue, which is the value to test
        /// for when checking whether a date was set.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// A nullable double keeps "no quantity" apart from zero. For example, NQUANTITY ?? 0 turns
        /// null into 0, and Enumerable.Sum over the quantities 10, null and 5 skips the null and
        /// gives 15.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// Values are binary floating point, so 0.1 + 0.2 comes out as 0.30000000000000004. Totals
        /// built from these fields should be rounded or compared with a tolerance rather than with
        /// ==.
        /// </summary>
        private double? _NTRANVALUE; public double? NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private double? _NPLEDGEVALUE; public double? NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private string _CLOCKINID; public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value, nameof(CLOCKINID)); } }
        /// <summary>
        /// The CDSL pledge code and subcode form one pair, and CPLEDGECODE with CPLEDGESUBCODE form
        /// another. Each of the four is set on its own, with no check here that a subcode matches
        /// its code.
        /// </summary>
        private string _CCDSLPLEDGECODE; public string CCDSLPLEDGECODE { get { return _CCDSLPLEDGECODE; } set { SetValue(ref _CCDSLPLEDGECODE, value, nameof(CCDSLPLEDGECODE)); } }
        private string _CCDSLPLEDGESUBCODE; public string CCDSLPLEDGESUBCODE { get { return _CCDSLPLEDGESUBCODE; } set { SetValue(ref _CCDSLPLEDGESUBCODE, value, nameof(CCDSLPLEDGESUBCODE)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private int _NSEQUENCENO; public int NSEQUENCENO { get { return _NSEQUENCENO; } set { SetValue(ref _NSEQUENCENO, value, nameof(NSEQUENCENO)); } }
        private string _CMTFPLEDGE; public string CMTFPLEDGE { get { return _CMTFPLEDGE; } set { SetValue(ref _CMTFPLEDGE, value, nameof(CMTFPLEDGE)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private string _CENTITY; public string CENTITY { get { return _CENTITY; } set { SetValue(ref _CENTITY, value, nameof(CENTITY)); } }
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        /// <summary>
        /// nameof passes the text "NEXCHNGEID" exactly, so anything that looks this property up by
        /// string has to use that same text.
        /// </summary>
        private int _NEXCHNGEID; public int NEXCHNGEID { get { return _NEXCHNGEID; } set { SetValue(ref _NEXCHNGEID, value, nameof(NEXCHNGEID)); } }
        private int _NCCID; public int NCCID { get { return _NCCID; } set { SetValue(ref _NCCID, value, nameof(NCCID)); } }
        private int _NREASONCODE; public int NREASONCODE { get { return _NREASONCODE; } set { SetValue(ref _NREASONCODE, value, nameof(NREASONCODE)); } }
        /// <summary>
        /// Transaction and subtransaction are double? here but int in OnLineOffLineSC, so moving a
        /// value across needs a cast. (int) on a null double? throws InvalidOperationException,
        /// while (int)2.7 truncates to 2.
        /// </summary>
        private double? _NTRANSACTION; public double? NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private double? _NSUBTRANSACTION; public double? NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
    }
}
