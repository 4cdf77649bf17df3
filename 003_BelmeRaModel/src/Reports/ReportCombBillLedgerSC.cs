/*
 * One ledger entry of a client's combined bill statement: account, date, narration, debit/credit
 * marker and the debit and credit amounts.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Six properties in the ModelBase SetValue pattern: strings start null, the amounts start at 0
    /// and the date starts at DateTime.MinValue.
    /// </summary>
    public class ReportCombBillLedgerSC : ModelBase<ReportCombBillLedgerSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private DateTime _DLEDGERDATE; public DateTime DLEDGERDATE { get { return _DLEDGERDATE; } set { SetValue(ref _DLEDGERDATE, value, nameof(DLEDGERDATE)); } }
        private string _CLEDGERNARRATION; public string CLEDGERNARRATION { get { return _CLEDGERNARRATION; } set { SetValue(ref _CLEDGERNARRATION, value, nameof(CLEDGERNARRATION)); } }
        /// <summary>
        /// CLEDGERDEBITCREDIT is text kept apart from the two amounts. Setting it neither moves nor
        /// zeroes either amount, so the filler has to keep the marker and the amounts in line.
        /// </summary>
        private string _CLEDGERDEBITCREDIT; public string CLEDGERDEBITCREDIT { get { return _CLEDGERDEBITCREDIT; } set { SetValue(ref _CLEDGERDEBITCREDIT, value, nameof(CLEDGERDEBITCREDIT)); } }
        /// <summary>
        /// Debit and credit are separate doubles, each 0 when unset. A line with a debit of 250
        /// still stores a credit field, which holds 0.
        /// </summary>
        private double _NLEDGERDEBITAMT; public double NLEDGERDEBITAMT { get { return _NLEDGERDEBITAMT; } set { SetValue(ref _NLEDGERDEBITAMT, value, nameof(NLEDGERDEBITAMT)); } }
        private double _NLEDGERCREDITAMT; public double NLEDGERCREDITAMT { get { return _NLEDGERCREDITAMT; } set { SetValue(ref _NLEDGERCREDITAMT, value, nameof(NLEDGERCREDITAMT)); } }
    }
}
