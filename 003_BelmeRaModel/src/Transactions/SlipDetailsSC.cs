/*
 * One slip's details in the slip reconciliation screen (makers, checkers, counterparty, payment,
 * error code) and the filters of the details lookup.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Thirty-eight properties in one flat class. Both the detail columns and the lookup values are
    /// ordinary SetValue-backed members of the same instance, and each reads its type's default
    /// until assigned.
    /// </summary>
    public class SlipDetailsSC : ModelBase<SlipDetailsSC>
    {
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        /// <summary>
        /// CERRORCODE is a string, so error codes are carried and compared as text.
        /// </summary>
        private string _CERRORCODE; public string CERRORCODE { get { return _CERRORCODE; } set { SetValue(ref _CERRORCODE, value, nameof(CERRORCODE)); } }
        /// <summary>
        /// The payment bank, branch, cheque number, description and transfer fields are all
        /// strings, so a cheque number keeps any leading zeros exactly as assigned.
        /// </summary>
        private string _CINSTPAYMENTBANKAC; public string CINSTPAYMENTBANKAC { get { return _CINSTPAYMENTBANKAC; } set { SetValue(ref _CINSTPAYMENTBANKAC, value, nameof(CINSTPAYMENTBANKAC)); } }
        private string _CINSTPAYMENTBANKBRANCH; public string CINSTPAYMENTBANKBRANCH { get { return _CINSTPAYMENTBANKBRANCH; } set { SetValue(ref _CINSTPAYMENTBANKBRANCH, value, nameof(CINSTPAYMENTBANKBRANCH)); } }
        private string _CINSTPAYMENTBANKNAME; public string CINSTPAYMENTBANKNAME { get { return _CINSTPAYMENTBANKNAME; } set { SetValue(ref _CINSTPAYMENTBANKNAME, value, nameof(CINSTPAYMENTBANKNAME)); } }
        private string _CINSTPAYMENTCHEQUENUMBER; public string CINSTPAYMENTCHEQUENUMBER { get { return _CINSTPAYMENTCHEQUENUMBER; } set { SetValue(ref _CINSTPAYMENTCHEQUENUMBER, value, nameof(CINSTPAYMENTCHEQUENUMBER)); } }
        private string _CINSTPAYMENTDESC; public string CINSTPAYMENTDESC { get { return _CINSTPAYMENTDESC; } set { SetValue(ref _CINSTPAYMENTDESC, value, nameof(CINSTPAYMENTDESC)); } }
        private string _CINSTPAYMENTTRANSFREE; public string CINSTPAYMENTTRANSFREE { get { return _CINSTPAYMENTTRANSFREE; } set { SetValue(ref _CINSTPAYMENTTRANSFREE, value, nameof(CINSTPAYMENTTRANSFREE)); } }
        private string _CINSTRUCTIONREFERENCENO; public string CINSTRUCTIONREFERENCENO { get { return _CINSTRUCTIONREFERENCENO; } set { SetValue(ref _CINSTRUCTIONREFERENCENO, value, nameof(CINSTRUCTIONREFERENCENO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CNTRBOID; public string CNTRBOID { get { return _CNTRBOID; } set { SetValue(ref _CNTRBOID, value, nameof(CNTRBOID)); } }
        private string _CNTRDPID; public string CNTRDPID { get { return _CNTRDPID; } set { SetValue(ref _CNTRDPID, value, nameof(CNTRDPID)); } }
        /// <summary>
        /// COUNTEREXCH, COUNTERMARKET and COUNTERSETT are strings, while SlipReconciliationSC holds
        /// Exch, MktType and Settlement under different names.
        /// </summary>
        private string _COUNTEREXCH; public string COUNTEREXCH { get { return _COUNTEREXCH; } set { SetValue(ref _COUNTEREXCH, value, nameof(COUNTEREXCH)); } }
        private string _COUNTERMARKET; public string COUNTERMARKET { get { return _COUNTERMARKET; } set { SetValue(ref _COUNTERMARKET, value, nameof(COUNTERMARKET)); } }
        private string _COUNTERSETT; public string COUNTERSETT { get { return _COUNTERSETT; } set { SetValue(ref _COUNTERSETT, value, nameof(COUNTERSETT)); } }
        private string _CRECHECKER; public string CRECHECKER { get { return _CRECHECKER; } set { SetValue(ref _CRECHECKER, value, nameof(CRECHECKER)); } }
        /// <summary>
        /// The serial number is held twice: as the string CSERIALNO here and as the long NSERIALNO
        /// further down. Each is set separately, so setting one leaves the other unchanged.
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        /// <summary>
        /// CSLIPNO, ICSLIPNO and ISLIPNO are three independent strings, and assigning one does not
        /// change the others.
        /// </summary>
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// DDATEOFISSUE and DINSTRUCTIONDATETIME are non-nullable and read DateTime.MinValue until
        /// assigned.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        /// <summary>
        /// Despite its date-style name, DINSTPAYMENTDATE is a string. It holds whatever text is
        /// assigned, and this class does no date parsing on it.
        /// </summary>
        private string _DINSTPAYMENTDATE; public string DINSTPAYMENTDATE { get { return _DINSTPAYMENTDATE; } set { SetValue(ref _DINSTPAYMENTDATE, value, nameof(DINSTPAYMENTDATE)); } }
        private DateTime _DINSTRUCTIONDATETIME; public DateTime DINSTRUCTIONDATETIME { get { return _DINSTRUCTIONDATETIME; } set { SetValue(ref _DINSTRUCTIONDATETIME, value, nameof(DINSTRUCTIONDATETIME)); } }
        private string _ICALLEDFROM; public string ICALLEDFROM { get { return _ICALLEDFROM; } set { SetValue(ref _ICALLEDFROM, value, nameof(ICALLEDFROM)); } }
        private string _ICCLIENTBOID; public string ICCLIENTBOID { get { return _ICCLIENTBOID; } set { SetValue(ref _ICCLIENTBOID, value, nameof(ICCLIENTBOID)); } }
        /// <summary>
        /// ICFROMDATE and ICTODATE are strings here, whereas SlipReconciliationSC declares members
        /// of the same names as DateTime. Moving values between the two needs formatting one way
        /// and parsing the other.
        /// </summary>
        private string _ICFROMDATE; public string ICFROMDATE { get { return _ICFROMDATE; } set { SetValue(ref _ICFROMDATE, value, nameof(ICFROMDATE)); } }
        private string _ICHELPOPTION; public string ICHELPOPTION { get { return _ICHELPOPTION; } set { SetValue(ref _ICHELPOPTION, value, nameof(ICHELPOPTION)); } }
        private string _ICSLIPNO; public string ICSLIPNO { get { return _ICSLIPNO; } set { SetValue(ref _ICSLIPNO, value, nameof(ICSLIPNO)); } }
        private string _ICTODATE; public string ICTODATE { get { return _ICTODATE; } set { SetValue(ref _ICTODATE, value, nameof(ICTODATE)); } }
        private string _IRECOSTATUS; public string IRECOSTATUS { get { return _IRECOSTATUS; } set { SetValue(ref _IRECOSTATUS, value, nameof(IRECOSTATUS)); } }
        private string _ISLIPNO; public string ISLIPNO { get { return _ISLIPNO; } set { SetValue(ref _ISLIPNO, value, nameof(ISLIPNO)); } }
        /// <summary>
        /// NBATCHNO and NFIRMNUMBER are int and read 0 when unset.
        /// </summary>
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NQUANTITY is a non-nullable double, so it reads 0 rather than null when no quantity is
        /// set.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NSERIALNO and NTRANSACTION are long, matching the NTRANSACTION type of the
        /// verify/unverify classes.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private long _NTRANSACTION; public long NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
