/*
 * One cash/bank book entry matched in automatic bank reconciliation: entry and voucher numbers,
 * date, account, cheque, description, credit and debit amounts, branch and the reconciliation flags.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// This mirrors BankStatementDetailsParamSC and uses the same SetValue setter pattern, but some
    /// number types differ. NCASHCOL is int where NBANKCOL is long, so copying NBANKCOL into
    /// NCASHCOL needs an explicit cast, and values above 2,147,483,647 would not fit.
    /// </summary>
    public class CashBankDetailsParamSC : ModelBase<CashBankDetailsParamSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCASHCOL2; public string CCASHCOL2 { get { return _CCASHCOL2; } set { SetValue(ref _CCASHCOL2, value, nameof(CCASHCOL2)); } }
        /// <summary>
        /// CCASHCOMPARE, a string, and NCASHCOMPAMT, a double, are set independently, so changing
        /// one does not update the other.
        /// </summary>
        private string _CCASHCOMPARE; public string CCASHCOMPARE { get { return _CCASHCOMPARE; } set { SetValue(ref _CCASHCOMPARE, value, nameof(CCASHCOMPARE)); } }
        /// <summary>
        /// CCASHFINANCIALYEAR and Cfinanceyear are two financial-year strings held side by side,
        /// and nothing here keeps them equal.
        /// </summary>
        private string _CCASHFINANCIALYEAR; public string CCASHFINANCIALYEAR { get { return _CCASHFINANCIALYEAR; } set { SetValue(ref _CCASHFINANCIALYEAR, value, nameof(CCASHFINANCIALYEAR)); } }
        private string _CCASHUPD; public string CCASHUPD { get { return _CCASHUPD; } set { SetValue(ref _CCASHUPD, value, nameof(CCASHUPD)); } }
        private string _CCHEQUENUMBER; public string CCHEQUENUMBER { get { return _CCHEQUENUMBER; } set { SetValue(ref _CCHEQUENUMBER, value, nameof(CCHEQUENUMBER)); } }
        private string _CENTRYDESCRIPTION; public string CENTRYDESCRIPTION { get { return _CENTRYDESCRIPTION; } set { SetValue(ref _CENTRYDESCRIPTION, value, nameof(CENTRYDESCRIPTION)); } }
        private string _CVOUCHERNUMBER; public string CVOUCHERNUMBER { get { return _CVOUCHERNUMBER; } set { SetValue(ref _CVOUCHERNUMBER, value, nameof(CVOUCHERNUMBER)); } }
        private string _Cfinanceyear; public string Cfinanceyear { get { return _Cfinanceyear; } set { SetValue(ref _Cfinanceyear, value, nameof(Cfinanceyear)); } }
        /// <summary>
        /// DCASHBANKDATE is non-nullable, unlike NENTRYNUMBER, so an unset date reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DCASHBANKDATE; public DateTime DCASHBANKDATE { get { return _DCASHBANKDATE; } set { SetValue(ref _DCASHBANKDATE, value, nameof(DCASHBANKDATE)); } }
        private long _NCASHBANKRECO; public long NCASHBANKRECO { get { return _NCASHBANKRECO; } set { SetValue(ref _NCASHBANKRECO, value, nameof(NCASHBANKRECO)); } }
        private int _NCASHCOL; public int NCASHCOL { get { return _NCASHCOL; } set { SetValue(ref _NCASHCOL, value, nameof(NCASHCOL)); } }
        /// <summary>
        /// NCASHCOL1 and NENTRYNUMBER are nullable longs, so null marks a missing value, while
        /// NCASHCOL and NCASHBANKRECO read 0 when unset.
        /// </summary>
        private long? _NCASHCOL1; public long? NCASHCOL1 { get { return _NCASHCOL1; } set { SetValue(ref _NCASHCOL1, value, nameof(NCASHCOL1)); } }
        private double _NCASHCOMPAMT; public double NCASHCOMPAMT { get { return _NCASHCOMPAMT; } set { SetValue(ref _NCASHCOMPAMT, value, nameof(NCASHCOMPAMT)); } }
        /// <summary>
        /// Credit and debit are separate non-nullable doubles, each 0 when unset. An entry with a
        /// credit of 250 stays as NCREDITAMOUNT 250 and NDEBITAMOUNT 0, and no net amount is
        /// derived here.
        /// </summary>
        private double _NCREDITAMOUNT; public double NCREDITAMOUNT { get { return _NCREDITAMOUNT; } set { SetValue(ref _NCREDITAMOUNT, value, nameof(NCREDITAMOUNT)); } }
        private double _NDEBITAMOUNT; public double NDEBITAMOUNT { get { return _NDEBITAMOUNT; } set { SetValue(ref _NDEBITAMOUNT, value, nameof(NDEBITAMOUNT)); } }
        private long? _NENTRYNUMBER; public long? NENTRYNUMBER { get { return _NENTRYNUMBER; } set { SetValue(ref _NENTRYNUMBER, value, nameof(NENTRYNUMBER)); } }
    }
}
