/*
 * One journal voucher for which an invoice number is created, and the period and firm that select it.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every property in this class writes its private backing field only through the inherited
    /// SetValue. SetValue gets the field by reference and the property's own name from nameof.
    /// Because nameof is checked at compile time, renaming a property also renames the string that
    /// SetValue receives.
    /// </summary>
    public class JVInvoiceNoCreationSC : ModelBase<JVInvoiceNoCreationSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CFIRMSTATE; public string CFIRMSTATE { get { return _CFIRMSTATE; } set { SetValue(ref _CFIRMSTATE, value, nameof(CFIRMSTATE)); } }
        private string _CJOURNALVOUCHER; public string CJOURNALVOUCHER { get { return _CJOURNALVOUCHER; } set { SetValue(ref _CJOURNALVOUCHER, value, nameof(CJOURNALVOUCHER)); } }
        /// <summary>
        /// DFROMDATE and DTODATE are plain DateTime values, not nullable. A record whose period was
        /// never set therefore holds DateTime.MinValue in both, not null, and code reading the
        /// period cannot tell "unset" apart from that value.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DJOURNALDATE; public DateTime DJOURNALDATE { get { return _DJOURNALDATE; } set { SetValue(ref _DJOURNALDATE, value, nameof(DJOURNALDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        /// <summary>
        /// NFIRMNUMBER is long here, while JournalVoucherParam and JournalVoucherSC hold the firm
        /// as int. Moving this value into them needs an explicit cast.
        /// </summary>
        private long _NFIRMNUMBER; public long NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The invoice number is kept as a string, so it compares as text. For example, "10" orders
        /// before "9" in an ordinal comparison.
        /// </summary>
        private string _NINVOICENO; public string NINVOICENO { get { return _NINVOICENO; } set { SetValue(ref _NINVOICENO, value, nameof(NINVOICENO)); } }
        private string _STATE; public string STATE { get { return _STATE; } set { SetValue(ref _STATE, value, nameof(STATE)); } }
    }
}
