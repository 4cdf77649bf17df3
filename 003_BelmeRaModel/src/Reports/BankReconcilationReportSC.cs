/*
 * The bank reconciliation report of one bank account: its receipt, payment, debit and credit entries as separate lists, with the opening and closing balances.
 */
using System.Collections.Generic;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// CreateCopy is shallow: a copy shares the four list instances with the original, so adding or
    /// removing entries through the copy changes the original's lists too.
    /// </summary>
    public class BankReconcilationReportSC : ModelBase<BankReconcilationReportSC>
    {
        /// <summary>
        /// SetValue compares lists by reference, so adding to or removing from the stored list
        /// raises nothing; only assigning a different list instance notifies listeners.
        /// </summary>
        private List<BankReconcilationSC> _BankRecoCreditList; public List<BankReconcilationSC> BankRecoCreditList { get { return _BankRecoCreditList; } set { SetValue(ref _BankRecoCreditList, value, nameof(BankRecoCreditList)); } }
        private List<BankReconcilationSC> _BankRecoDebitList; public List<BankReconcilationSC> BankRecoDebitList { get { return _BankRecoDebitList; } set { SetValue(ref _BankRecoDebitList, value, nameof(BankRecoDebitList)); } }
        private List<BankReconcilationSC> _BankRecoPaymentList; public List<BankReconcilationSC> BankRecoPaymentList { get { return _BankRecoPaymentList; } set { SetValue(ref _BankRecoPaymentList, value, nameof(BankRecoPaymentList)); } }
        private List<BankReconcilationSC> _BankRecoReceiptList; public List<BankReconcilationSC> BankRecoReceiptList { get { return _BankRecoReceiptList; } set { SetValue(ref _BankRecoReceiptList, value, nameof(BankRecoReceiptList)); } }
        private string _CCLOSINGBALANCE; public string CCLOSINGBALANCE { get { return _CCLOSINGBALANCE; } set { SetValue(ref _CCLOSINGBALANCE, value, nameof(CCLOSINGBALANCE)); } }
        /// <summary>
        /// The opening balance is held both as this text and as the nullable OPBALANCE, and nothing
        /// keeps the two in step.
        /// </summary>
        private string _COPENINGBALANCE; public string COPENINGBALANCE { get { return _COPENINGBALANCE; } set { SetValue(ref _COPENINGBALANCE, value, nameof(COPENINGBALANCE)); } }
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
        /// <summary>
        /// It is null, not zero, when no opening balance has been set.
        /// </summary>
        private double? _OPBALANCE; public double? OPBALANCE { get { return _OPBALANCE; } set { SetValue(ref _OPBALANCE, value, nameof(OPBALANCE)); } }
    }
}
