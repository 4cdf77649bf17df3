/*
 * One cash-book voucher of the bank reconciliation register that the bank statement does not match.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// This class is the cash-book counterpart of MISBankReconcilationRegisterSC and uses the same
    /// SetValue property pattern. It shares NFIRMNUMBER, NENTRYNUMBER, NBANKRECO and CVOUCHERNUMBER
    /// with that class by name.
    /// </summary>
    public class MISCBReconcilationRegisterSC : ModelBase<MISCBReconcilationRegisterSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private DateTime _DCASHBANKDATE; public DateTime DCASHBANKDATE { get { return _DCASHBANKDATE; } set { SetValue(ref _DCASHBANKDATE, value, nameof(DCASHBANKDATE)); } }
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        /// <summary>
        /// The side is held as a single string, whereas the bank row carries separate NDEBITAMOUNT
        /// and NCREDITAMOUNT columns. This row has only one amount, NVOUCHERAMOUNT.
        /// </summary>
        private string _CDEBITCREDIT; public string CDEBITCREDIT { get { return _CDEBITCREDIT; } set { SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT)); } }
        private long _NENTRYNUMBER; public long NENTRYNUMBER { get { return _NENTRYNUMBER; } set { SetValue(ref _NENTRYNUMBER, value, nameof(NENTRYNUMBER)); } }
        private double? _NBANKRECO; public double? NBANKRECO { get { return _NBANKRECO; } set { SetValue(ref _NBANKRECO, value, nameof(NBANKRECO)); } }
        private string _CVOUCHERNUMBER; public string CVOUCHERNUMBER { get { return _CVOUCHERNUMBER; } set { SetValue(ref _CVOUCHERNUMBER, value, nameof(CVOUCHERNUMBER)); } }
        /// <summary>
        /// This is nullable, so a voucher with no amount holds null rather than 0. Sums over this
        /// column must treat null as zero.
        /// </summary>
        private double? _NVOUCHERAMOUNT; public double? NVOUCHERAMOUNT { get { return _NVOUCHERAMOUNT; } set { SetValue(ref _NVOUCHERAMOUNT, value, nameof(NVOUCHERAMOUNT)); } }
    }
}
