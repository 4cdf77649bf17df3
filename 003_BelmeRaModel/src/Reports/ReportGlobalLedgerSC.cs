/*
 * One ledger entry of a client's global bill: date, voucher, bank and cheque, narration, debit and
 * credit amounts, the running balance and mode as printed, and the bank reconciliation numbers.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Seventeen properties in the ModelBase SetValue pattern. Strings start null, numbers start at
    /// 0 and DDATE starts at DateTime.MinValue.
    /// </summary>
    public class ReportGlobalLedgerSC : ModelBase<ReportGlobalLedgerSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DDATE; public DateTime DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
        /// <summary>
        /// CDLEDGERDATE is a string stored apart from DDATE. Updating one leaves the other
        /// unchanged.
        /// </summary>
        private string _CDLEDGERDATE; public string CDLEDGERDATE { get { return _CDLEDGERDATE; } set { SetValue(ref _CDLEDGERDATE, value, nameof(CDLEDGERDATE)); } }
        private string _CLEDGERVOUCHERNUMBER; public string CLEDGERVOUCHERNUMBER { get { return _CLEDGERVOUCHERNUMBER; } set { SetValue(ref _CLEDGERVOUCHERNUMBER, value, nameof(CLEDGERVOUCHERNUMBER)); } }
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CBANKCHEQUENO; public string CBANKCHEQUENO { get { return _CBANKCHEQUENO; } set { SetValue(ref _CBANKCHEQUENO, value, nameof(CBANKCHEQUENO)); } }
        private string _CLEDGERNARRATION; public string CLEDGERNARRATION { get { return _CLEDGERNARRATION; } set { SetValue(ref _CLEDGERNARRATION, value, nameof(CLEDGERNARRATION)); } }
        /// <summary>
        /// CDEBITCREDIT is text with no link here to the debit or credit amount.
        /// </summary>
        private string _CDEBITCREDIT; public string CDEBITCREDIT { get { return _CDEBITCREDIT; } set { SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT)); } }
        private double _NLEDGERDEBITAMT; public double NLEDGERDEBITAMT { get { return _NLEDGERDEBITAMT; } set { SetValue(ref _NLEDGERDEBITAMT, value, nameof(NLEDGERDEBITAMT)); } }
        private double _NLEDGERCREDITAMT; public double NLEDGERCREDITAMT { get { return _NLEDGERCREDITAMT; } set { SetValue(ref _NLEDGERCREDITAMT, value, nameof(NLEDGERCREDITAMT)); } }
        /// <summary>
        /// NBALQTY is an int here but a double on ReportFinancialSC. Copying from there needs an
        /// explicit cast that truncates toward zero, so 12.7 becomes 12.
        /// </summary>
        private int _NBALQTY; public int NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, nameof(NBALQTY)); } }
        /// <summary>
        /// NBANKRECO is a long here and an int on ReportFinancialSC. Copying from there widens
        /// implicitly without loss.
        /// </summary>
        private long _NBANKRECO; public long NBANKRECO { get { return _NBANKRECO; } set { SetValue(ref _NBANKRECO, value, nameof(NBANKRECO)); } }
        /// <summary>
        /// NBANKLRECO is a separate long that is not derived from NBANKRECO.
        /// </summary>
        private long _NBANKLRECO; public long NBANKLRECO { get { return _NBANKLRECO; } set { SetValue(ref _NBANKLRECO, value, nameof(NBANKLRECO)); } }
        /// <summary>
        /// Balance and Mode carry no prefix, while ReportFinancialSC names them cBalance and cMode.
        /// Since nameof yields different strings, a copy between the two classes has to map these
        /// names by hand.
        /// </summary>
        private string _Balance; public string Balance { get { return _Balance; } set { SetValue(ref _Balance, value, nameof(Balance)); } }
        /// <summary>
        /// Mode is only stored and this class does not restrict its values.
        /// </summary>
        private string _Mode; public string Mode { get { return _Mode; } set { SetValue(ref _Mode, value, nameof(Mode)); } }
    }
}
