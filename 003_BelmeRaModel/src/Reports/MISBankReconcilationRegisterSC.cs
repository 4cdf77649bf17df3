/*
 * One bank statement line of the bank reconciliation register that the cash book does not match.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// This class uses the same backing-field and SetValue pattern as the other report rows, with
    /// nameof supplying each property name.
    /// </summary>
    public class MISBankReconcilationRegisterSC : ModelBase<MISBankReconcilationRegisterSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CACCOUNTNUMBER; public string CACCOUNTNUMBER { get { return _CACCOUNTNUMBER; } set { SetValue(ref _CACCOUNTNUMBER, value, nameof(CACCOUNTNUMBER)); } }
        /// <summary>
        /// DTRANDATE and DVALUEDATE are not nullable, so a line missing either one reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DTRANDATE; public DateTime DTRANDATE { get { return _DTRANDATE; } set { SetValue(ref _DTRANDATE, value, nameof(DTRANDATE)); } }
        private DateTime _DVALUEDATE; public DateTime DVALUEDATE { get { return _DVALUEDATE; } set { SetValue(ref _DVALUEDATE, value, nameof(DVALUEDATE)); } }
        private string _CCHEQUENO; public string CCHEQUENO { get { return _CCHEQUENO; } set { SetValue(ref _CCHEQUENO, value, nameof(CCHEQUENO)); } }
        /// <summary>
        /// NENTRYNUMBER, NBANKRECO and CVOUCHERNUMBER also appear by name on
        /// MISCBReconcilationRegisterSC. Nothing in either class links their values.
        /// </summary>
        private long _NENTRYNUMBER; public long NENTRYNUMBER { get { return _NENTRYNUMBER; } set { SetValue(ref _NENTRYNUMBER, value, nameof(NENTRYNUMBER)); } }
        private string _CPARTICULARS; public string CPARTICULARS { get { return _CPARTICULARS; } set { SetValue(ref _CPARTICULARS, value, nameof(CPARTICULARS)); } }
        private string _CDEPOSITBRANCH; public string CDEPOSITBRANCH { get { return _CDEPOSITBRANCH; } set { SetValue(ref _CDEPOSITBRANCH, value, nameof(CDEPOSITBRANCH)); } }
        /// <summary>
        /// Debit and credit are separate nullable doubles, so a side with no amount is null rather
        /// than 0. With lifted double? arithmetic, 500 plus null gives null, so totals must map
        /// null to zero to get 500.
        /// </summary>
        private double? _NDEBITAMOUNT; public double? NDEBITAMOUNT { get { return _NDEBITAMOUNT; } set { SetValue(ref _NDEBITAMOUNT, value, nameof(NDEBITAMOUNT)); } }
        private double? _NCREDITAMOUNT; public double? NCREDITAMOUNT { get { return _NCREDITAMOUNT; } set { SetValue(ref _NCREDITAMOUNT, value, nameof(NCREDITAMOUNT)); } }
        /// <summary>
        /// NBANKRECO is a nullable double, so null and 0 are distinct values.
        /// </summary>
        private double? _NBANKRECO; public double? NBANKRECO { get { return _NBANKRECO; } set { SetValue(ref _NBANKRECO, value, nameof(NBANKRECO)); } }
        private string _CVOUCHERNUMBER; public string CVOUCHERNUMBER { get { return _CVOUCHERNUMBER; } set { SetValue(ref _CVOUCHERNUMBER, value, nameof(CVOUCHERNUMBER)); } }
    }
}
