/*
 * A firm's lock dates for transactions, holdings, bills, instructions, cash/bank and journal
 * vouchers, and whether they apply to all DPs. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// There is one row per DP id and firm number. Seven lock dates are nullable, so an unset date
    /// stays null and is never confused with DateTime.MinValue.
    /// </summary>
    public class LockUnlockDetailsSC : ModelBase<LockUnlockDetailsSC>
    {
        /// <summary>
        /// The DP id is a long, while the firm number is an int.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The transaction, holding, bill and instruction lock dates are each independent nullable
        /// values; nothing here orders them or checks them against each other.
        /// </summary>
        private DateTime? _TRANSACTIONDATE; public DateTime? TRANSACTIONDATE { get { return _TRANSACTIONDATE; } set { SetValue(ref _TRANSACTIONDATE, value, nameof(TRANSACTIONDATE)); } }
        private DateTime? _HOLDINGDATE; public DateTime? HOLDINGDATE { get { return _HOLDINGDATE; } set { SetValue(ref _HOLDINGDATE, value, nameof(HOLDINGDATE)); } }
        private DateTime? _BILLDATE; public DateTime? BILLDATE { get { return _BILLDATE; } set { SetValue(ref _BILLDATE, value, nameof(BILLDATE)); } }
        private DateTime? _INSTRUCTIONDATE; public DateTime? INSTRUCTIONDATE { get { return _INSTRUCTIONDATE; } set { SetValue(ref _INSTRUCTIONDATE, value, nameof(INSTRUCTIONDATE)); } }
        /// <summary>
        /// CASHBANKRECEIPTDATA and CASHBANKPAYMENTDATA end in DATA. nameof hands SetValue exactly
        /// that spelling, so any lookup by property name must use it.
        /// </summary>
        private DateTime? _CASHBANKRECEIPTDATA; public DateTime? CASHBANKRECEIPTDATA { get { return _CASHBANKRECEIPTDATA; } set { SetValue(ref _CASHBANKRECEIPTDATA, value, nameof(CASHBANKRECEIPTDATA)); } }
        private DateTime? _CASHBANKPAYMENTDATA; public DateTime? CASHBANKPAYMENTDATA { get { return _CASHBANKPAYMENTDATA; } set { SetValue(ref _CASHBANKPAYMENTDATA, value, nameof(CASHBANKPAYMENTDATA)); } }
        /// <summary>
        /// The journal voucher lock date, also nullable.
        /// </summary>
        private DateTime? _JOURNALVOUCHERDATE; public DateTime? JOURNALVOUCHERDATE { get { return _JOURNALVOUCHERDATE; } set { SetValue(ref _JOURNALVOUCHERDATE, value, nameof(JOURNALVOUCHERDATE)); } }
        /// <summary>
        /// An int flag rather than a bool; this class enforces no range, so any int is accepted.
        /// </summary>
        private int _APPLYTOALLDP; public int APPLYTOALLDP { get { return _APPLYTOALLDP; } set { SetValue(ref _APPLYTOALLDP, value, nameof(APPLYTOALLDP)); } }
    }
}
