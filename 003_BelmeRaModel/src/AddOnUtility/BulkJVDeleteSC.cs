/*
 * One journal-voucher line that can be deleted in bulk, with its bank details. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Uses the same property pattern as BulkJVDeleteParam. Debit and credit are two separate
    /// amounts beside a free-text debit/credit flag, and nothing in this class keeps the three
    /// consistent with each other.
    /// </summary>
    public class BulkJVDeleteSC : ModelBase<BulkJVDeleteSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CJOURNALDEBITCREDIT; public string CJOURNALDEBITCREDIT { get { return _CJOURNALDEBITCREDIT; } set { SetValue(ref _CJOURNALDEBITCREDIT, value, nameof(CJOURNALDEBITCREDIT)); } }
        private string _CJOURNALDESCRIPTION; public string CJOURNALDESCRIPTION { get { return _CJOURNALDESCRIPTION; } set { SetValue(ref _CJOURNALDESCRIPTION, value, nameof(CJOURNALDESCRIPTION)); } }
        private string _CJOURNALVOUCHER; public string CJOURNALVOUCHER { get { return _CJOURNALVOUCHER; } set { SetValue(ref _CJOURNALVOUCHER, value, nameof(CJOURNALVOUCHER)); } }
        /// <summary>
        /// DateTime is a value type, so a row never given a date holds DateTime.MinValue rather
        /// than null. BulkJVImportSC uses DateTime? for its dates instead.
        /// </summary>
        private DateTime _JOURNALDATETIME; public DateTime JOURNALDATETIME { get { return _JOURNALDATETIME; } set { SetValue(ref _JOURNALDATETIME, value, nameof(JOURNALDATETIME)); } }
        /// <summary>
        /// Both amounts are double and default to 0, so a credit that was never set and a credit of
        /// zero look the same.
        /// </summary>
        private double _NJOURNALCREDIT; public double NJOURNALCREDIT { get { return _NJOURNALCREDIT; } set { SetValue(ref _NJOURNALCREDIT, value, nameof(NJOURNALCREDIT)); } }
        private double _NJOURNALDEBIT; public double NJOURNALDEBIT { get { return _NJOURNALDEBIT; } set { SetValue(ref _NJOURNALDEBIT, value, nameof(NJOURNALDEBIT)); } }
        /// <summary>
        /// The bank code, cheque number and account number are plain strings with no format
        /// enforced here. Each reads null when a line carries no bank details.
        /// </summary>
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CRECEIPTCHEQUENO; public string CRECEIPTCHEQUENO { get { return _CRECEIPTCHEQUENO; } set { SetValue(ref _CRECEIPTCHEQUENO, value, nameof(CRECEIPTCHEQUENO)); } }
        private string _CBANKACCOUNTNUMBER; public string CBANKACCOUNTNUMBER { get { return _CBANKACCOUNTNUMBER; } set { SetValue(ref _CBANKACCOUNTNUMBER, value, nameof(CBANKACCOUNTNUMBER)); } }
    }
}
