/*
 * One bank book entry on the bank reconciliation report: voucher, account, cheque, dates, narration and amount.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Rows of this type fill the four lists of BankReconcilationReportSC; the class itself never
    /// decides which list a row goes into.
    /// </summary>
    public class BankReconcilationSC : ModelBase<BankReconcilationSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CCHEQUE; public string CCHEQUE { get { return _CCHEQUE; } set { SetValue(ref _CCHEQUE, value, nameof(CCHEQUE)); } }
        /// <summary>
        /// CDRCR and CRECEIPTPAYMENT are free strings with no check on their values, so any text,
        /// null included, is stored and notified.
        /// </summary>
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private string _CNARRATION; public string CNARRATION { get { return _CNARRATION; } set { SetValue(ref _CNARRATION, value, nameof(CNARRATION)); } }
        private string _CRECEIPTPAYMENT; public string CRECEIPTPAYMENT { get { return _CRECEIPTPAYMENT; } set { SetValue(ref _CRECEIPTPAYMENT, value, nameof(CRECEIPTPAYMENT)); } }
        private string _CVOUCHERNO; public string CVOUCHERNO { get { return _CVOUCHERNO; } set { SetValue(ref _CVOUCHERNO, value, nameof(CVOUCHERNO)); } }
        /// <summary>
        /// The three dates are non-nullable, so a missing date reads as default(DateTime) rather
        /// than null.
        /// </summary>
        private DateTime _DDATE; public DateTime DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
        private DateTime _DVALUEDATE; public DateTime DVALUEDATE { get { return _DVALUEDATE; } set { SetValue(ref _DVALUEDATE, value, nameof(DVALUEDATE)); } }
        private DateTime _DVOUCHERDATE; public DateTime DVOUCHERDATE { get { return _DVOUCHERDATE; } set { SetValue(ref _DVOUCHERDATE, value, nameof(DVOUCHERDATE)); } }
        /// <summary>
        /// BankReconcilationReportSC also has an NFLAG; the two are separate values, and setting
        /// one doesn't set the other.
        /// </summary>
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
        /// <summary>
        /// Unlike the dates, the voucher amount is nullable and can be null; this class doesn't
        /// derive its sign from CDRCR.
        /// </summary>
        private double? _NVOUCHERAMT; public double? NVOUCHERAMT { get { return _NVOUCHERAMT; } set { SetValue(ref _NVOUCHERAMT, value, nameof(NVOUCHERAMT)); } }
    }
}
