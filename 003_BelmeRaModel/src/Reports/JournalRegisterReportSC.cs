/*
 * One line of the journal voucher register report: voucher, date, account, narration and amounts.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Passes its own type to ModelBase; every value is as assigned.
    /// </summary>
    public class JournalRegisterReportSC : ModelBase<JournalRegisterReportSC>
    {
        /// <summary>
        /// Setters call SetValue with the field by ref and the name from nameof.
        /// </summary>
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CINVOICENUMBER; public string CINVOICENUMBER { get { return _CINVOICENUMBER; } set { SetValue(ref _CINVOICENUMBER, value, nameof(CINVOICENUMBER)); } }
        private string _CJOURNALDEBITCREDIT; public string CJOURNALDEBITCREDIT { get { return _CJOURNALDEBITCREDIT; } set { SetValue(ref _CJOURNALDEBITCREDIT, value, nameof(CJOURNALDEBITCREDIT)); } }
        private string _CJOURNALDESCRIPTION; public string CJOURNALDESCRIPTION { get { return _CJOURNALDESCRIPTION; } set { SetValue(ref _CJOURNALDESCRIPTION, value, nameof(CJOURNALDESCRIPTION)); } }
        private string _CJOURNALVOUCHER; public string CJOURNALVOUCHER { get { return _CJOURNALVOUCHER; } set { SetValue(ref _CJOURNALVOUCHER, value, nameof(CJOURNALVOUCHER)); } }
        /// <summary>
        /// DINVOICEDATE is non-nullable while CINVOICENUMBER may be null, so an unset invoice date
        /// reads year 1 rather than empty.
        /// </summary>
        private DateTime _DINVOICEDATE; public DateTime DINVOICEDATE { get { return _DINVOICEDATE; } set { SetValue(ref _DINVOICEDATE, value, nameof(DINVOICEDATE)); } }
        private DateTime _DJOURNALDATE; public DateTime DJOURNALDATE { get { return _DJOURNALDATE; } set { SetValue(ref _DJOURNALDATE, value, nameof(DJOURNALDATE)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// An int code that reads 0 when unset.
        /// </summary>
        private int _NENTRYCODE; public int NENTRYCODE { get { return _NENTRYCODE; } set { SetValue(ref _NENTRYCODE, value, nameof(NENTRYCODE)); } }
        /// <summary>
        /// Nullable amounts behave differently under the two ways of totalling. Enumerable.Sum over
        /// double? skips nulls, so 100, null and 50 sum to 150. Plain addition, as in 100 + null,
        /// gives null.
        /// </summary>
        private double? _NJOURNALCREDIT; public double? NJOURNALCREDIT { get { return _NJOURNALCREDIT; } set { SetValue(ref _NJOURNALCREDIT, value, nameof(NJOURNALCREDIT)); } }
        private double? _NJOURNALDEBIT; public double? NJOURNALDEBIT { get { return _NJOURNALDEBIT; } set { SetValue(ref _NJOURNALDEBIT, value, nameof(NJOURNALDEBIT)); } }
    }
}
