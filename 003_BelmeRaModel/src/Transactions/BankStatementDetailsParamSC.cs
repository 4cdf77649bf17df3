/*
 * One line of the bank statement matched in automatic bank reconciliation: entry number, dates,
 * cheque, particulars, credit and debit amounts, account and voucher, and the reconciliation flags.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The fields parallel CashBankDetailsParamSC: both have credit and debit doubles, a compare
    /// amount in string and double form, a reco number, a numbered column with a nullable twin, an
    /// update string and a financial year. Their number types differ, though: NBANKCOL is long here
    /// but NCASHCOL is int there.
    /// </summary>
    public class BankStatementDetailsParamSC : ModelBase<BankStatementDetailsParamSC>
    {
        private string _CBANKACCTNO; public string CBANKACCTNO { get { return _CBANKACCTNO; } set { SetValue(ref _CBANKACCTNO, value, nameof(CBANKACCTNO)); } }
        private string _CBANKCHEQUENO; public string CBANKCHEQUENO { get { return _CBANKCHEQUENO; } set { SetValue(ref _CBANKCHEQUENO, value, nameof(CBANKCHEQUENO)); } }
        private string _CBANKCOL2; public string CBANKCOL2 { get { return _CBANKCOL2; } set { SetValue(ref _CBANKCOL2, value, nameof(CBANKCOL2)); } }
        private string _CBANKFINYEAR; public string CBANKFINYEAR { get { return _CBANKFINYEAR; } set { SetValue(ref _CBANKFINYEAR, value, nameof(CBANKFINYEAR)); } }
        private string _CBANKPARTICULARS; public string CBANKPARTICULARS { get { return _CBANKPARTICULARS; } set { SetValue(ref _CBANKPARTICULARS, value, nameof(CBANKPARTICULARS)); } }
        private string _CBANKUPD; public string CBANKUPD { get { return _CBANKUPD; } set { SetValue(ref _CBANKUPD, value, nameof(CBANKUPD)); } }
        private string _CBANKVOUCHERNO; public string CBANKVOUCHERNO { get { return _CBANKVOUCHERNO; } set { SetValue(ref _CBANKVOUCHERNO, value, nameof(CBANKVOUCHERNO)); } }
        /// <summary>
        /// CCOMPAREAMT is a string and NBANKCOMPAMT a double, and the class does not keep them in
        /// step, so setting one leaves the other unchanged.
        /// </summary>
        private string _CCOMPAREAMT; public string CCOMPAREAMT { get { return _CCOMPAREAMT; } set { SetValue(ref _CCOMPAREAMT, value, nameof(CCOMPAREAMT)); } }
        private DateTime _DBANKTRANDATE; public DateTime DBANKTRANDATE { get { return _DBANKTRANDATE; } set { SetValue(ref _DBANKTRANDATE, value, nameof(DBANKTRANDATE)); } }
        private DateTime _DVALUEDATE; public DateTime DVALUEDATE { get { return _DVALUEDATE; } set { SetValue(ref _DVALUEDATE, value, nameof(DVALUEDATE)); } }
        /// <summary>
        /// NBANKCOL is a non-nullable long and NBANKCOL1 a nullable one. Only NBANKCOL1 can hold
        /// "no value"; NBANKCOL reads 0 when unset.
        /// </summary>
        private long _NBANKCOL; public long NBANKCOL { get { return _NBANKCOL; } set { SetValue(ref _NBANKCOL, value, nameof(NBANKCOL)); } }
        private long? _NBANKCOL1; public long? NBANKCOL1 { get { return _NBANKCOL1; } set { SetValue(ref _NBANKCOL1, value, nameof(NBANKCOL1)); } }
        private double _NBANKCOMPAMT; public double NBANKCOMPAMT { get { return _NBANKCOMPAMT; } set { SetValue(ref _NBANKCOMPAMT, value, nameof(NBANKCOMPAMT)); } }
        /// <summary>
        /// Credit and debit are separate doubles, each 0 when unset, and no net figure is derived.
        /// A line with credit 500 and debit 0 stays as those two fields, not a single +500.
        /// </summary>
        private double _NBANKCREDITAMT; public double NBANKCREDITAMT { get { return _NBANKCREDITAMT; } set { SetValue(ref _NBANKCREDITAMT, value, nameof(NBANKCREDITAMT)); } }
        private double _NBANKDEBITAMT; public double NBANKDEBITAMT { get { return _NBANKDEBITAMT; } set { SetValue(ref _NBANKDEBITAMT, value, nameof(NBANKDEBITAMT)); } }
        /// <summary>
        /// NBANKENTRYNO is nullable, so a line without an entry number can be held as null.
        /// NBANKRECO on the next line is not nullable and defaults to 0.
        /// </summary>
        private long? _NBANKENTRYNO; public long? NBANKENTRYNO { get { return _NBANKENTRYNO; } set { SetValue(ref _NBANKENTRYNO, value, nameof(NBANKENTRYNO)); } }
        private long _NBANKRECO; public long NBANKRECO { get { return _NBANKRECO; } set { SetValue(ref _NBANKRECO, value, nameof(NBANKRECO)); } }
    }
}
