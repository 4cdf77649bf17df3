/*
 * One ledger line printed on a client's financial statement.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds the same fields as vwRptGlobBillLedgerSC except nbankreco, and its debit and credit
    /// amounts are plain doubles rather than nullable ones.
    /// </summary>
    public class vwRptLedgerSC : ModelBase<vwRptLedgerSC>
    {
        private string _cBankChequeNo; public string cBankChequeNo { get { return _cBankChequeNo; } set { SetValue(ref _cBankChequeNo, value, nameof(cBankChequeNo)); } }
        private string _cBankCode; public string cBankCode { get { return _cBankCode; } set { SetValue(ref _cBankCode, value, nameof(cBankCode)); } }
        private string _cClientBoId; public string cClientBoId { get { return _cClientBoId; } set { SetValue(ref _cClientBoId, value, nameof(cClientBoId)); } }
        /// <summary>
        /// Ledger dates are strings here as well, so comparisons go by text; for example "10/01"
        /// sorts before "9/01".
        /// </summary>
        private string _cDLedgerDate; public string cDLedgerDate { get { return _cDLedgerDate; } set { SetValue(ref _cDLedgerDate, value, nameof(cDLedgerDate)); } }
        private string _cLedgerNarration; public string cLedgerNarration { get { return _cLedgerNarration; } set { SetValue(ref _cLedgerNarration, value, nameof(cLedgerNarration)); } }
        private string _cLedgerVoucherNumber; public string cLedgerVoucherNumber { get { return _cLedgerVoucherNumber; } set { SetValue(ref _cLedgerVoucherNumber, value, nameof(cLedgerVoucherNumber)); } }
        private string _dDate; public string dDate { get { return _dDate; } set { SetValue(ref _dDate, value, nameof(dDate)); } }
        /// <summary>
        /// The balance reads 0 until set, since a double cannot be null.
        /// </summary>
        private double _nBalqty; public double nBalqty { get { return _nBalqty; } set { SetValue(ref _nBalqty, value, nameof(nBalqty)); } }
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
        /// <summary>
        /// Credit and debit default to 0, so totals can be summed directly, but a row with no
        /// amount on one side cannot be told from a row with 0 on it.
        /// </summary>
        private double _nLedgerCreditAmt; public double nLedgerCreditAmt { get { return _nLedgerCreditAmt; } set { SetValue(ref _nLedgerCreditAmt, value, nameof(nLedgerCreditAmt)); } }
        private double _nLedgerDebitAmt; public double nLedgerDebitAmt { get { return _nLedgerDebitAmt; } set { SetValue(ref _nLedgerDebitAmt, value, nameof(nLedgerDebitAmt)); } }
    }
}
