/*
 * One account line of a cash/bank voucher in the voucher zoom.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// CBDetSC holds one account line of a voucher. Every property writes through the inherited
    /// SetValue under its nameof name. The line holds no reference to its header; it shares only a
    /// long NDPID with CBMainSC.
    /// </summary>
    public class CBDetSC : ModelBase<CBDetSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBANKACCOUNTNUMBER; public string CBANKACCOUNTNUMBER { get { return _CBANKACCOUNTNUMBER; } set { SetValue(ref _CBANKACCOUNTNUMBER, value, nameof(CBANKACCOUNTNUMBER)); } }
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// CJOURNALDEBITCREDIT is free text stored beside the two amounts, and the class does not
        /// check that it matches which amount is filled.
        /// </summary>
        private string _CJOURNALDEBITCREDIT; public string CJOURNALDEBITCREDIT { get { return _CJOURNALDEBITCREDIT; } set { SetValue(ref _CJOURNALDEBITCREDIT, value, nameof(CJOURNALDEBITCREDIT)); } }
        private string _CJOURNALDESCRIPTION; public string CJOURNALDESCRIPTION { get { return _CJOURNALDESCRIPTION; } set { SetValue(ref _CJOURNALDESCRIPTION, value, nameof(CJOURNALDESCRIPTION)); } }
        /// <summary>
        /// The cheque number is a string, so leading zeros and non-digit characters are kept as
        /// given.
        /// </summary>
        private string _CRECEIPTCHEQUENO; public string CRECEIPTCHEQUENO { get { return _CRECEIPTCHEQUENO; } set { SetValue(ref _CRECEIPTCHEQUENO, value, nameof(CRECEIPTCHEQUENO)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// Credit and debit are nullable doubles, so a line can leave one of them null instead of
        /// 0. Code that totals lines must skip nulls: a line with debit 500 and credit null adds
        /// 500 to the debits and nothing to the credits.
        /// </summary>
        private double? _NJOURNALCREDIT; public double? NJOURNALCREDIT { get { return _NJOURNALCREDIT; } set { SetValue(ref _NJOURNALCREDIT, value, nameof(NJOURNALCREDIT)); } }
        private double? _NJOURNALDEBIT; public double? NJOURNALDEBIT { get { return _NJOURNALDEBIT; } set { SetValue(ref _NJOURNALDEBIT, value, nameof(NJOURNALDEBIT)); } }
    }
}
