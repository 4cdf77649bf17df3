/*
 * One account line of a journal voucher: account, amounts, narration and bill details.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one account line, with every setter passing its own backing field and nameof-derived
    /// name to SetValue. Until assigned, the strings stay null, the int, long and double members
    /// stay 0, and the DateTime members stay DateTime.MinValue.
    /// </summary>
    public class JournalVoucherDetailsSC : ModelBase<JournalVoucherDetailsSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        /// <summary>
        /// The debit/credit marker is a free string, and the two amounts are separate doubles.
        /// Nothing in this class links the marker to which amount is non-zero, so code that sets
        /// one must keep the others consistent itself.
        /// </summary>
        private string _CJOURNALDEBITCREDIT; public string CJOURNALDEBITCREDIT { get { return _CJOURNALDEBITCREDIT; } set { SetValue(ref _CJOURNALDEBITCREDIT, value, nameof(CJOURNALDEBITCREDIT)); } }
        private string _CJOURNALDESCRIPTION; public string CJOURNALDESCRIPTION { get { return _CJOURNALDESCRIPTION; } set { SetValue(ref _CJOURNALDESCRIPTION, value, nameof(CJOURNALDESCRIPTION)); } }
        private string _CJOURNALVOUCHER; public string CJOURNALVOUCHER { get { return _CJOURNALVOUCHER; } set { SetValue(ref _CJOURNALVOUCHER, value, nameof(CJOURNALVOUCHER)); } }
        /// <summary>
        /// DJOURNALDATE and DJVDATE are independent members. Setting one leaves the other at
        /// DateTime.MinValue unless it is assigned too.
        /// </summary>
        private DateTime _DJOURNALDATE; public DateTime DJOURNALDATE { get { return _DJOURNALDATE; } set { SetValue(ref _DJOURNALDATE, value, nameof(DJOURNALDATE)); } }
        private DateTime _DJVDATE; public DateTime DJVDATE { get { return _DJVDATE; } set { SetValue(ref _DJVDATE, value, nameof(DJVDATE)); } }
        private int _NENTRYCODE; public int NENTRYCODE { get { return _NENTRYCODE; } set { SetValue(ref _NENTRYCODE, value, nameof(NENTRYCODE)); } }
        /// <summary>
        /// Credit and debit have separate members rather than one signed amount, and both start at
        /// 0. A line that sets only NJOURNALDEBIT = 500 still reports NJOURNALCREDIT as 0.
        /// </summary>
        private double _NJOURNALCREDIT; public double NJOURNALCREDIT { get { return _NJOURNALCREDIT; } set { SetValue(ref _NJOURNALCREDIT, value, nameof(NJOURNALCREDIT)); } }
        private double _NJOURNALDEBIT; public double NJOURNALDEBIT { get { return _NJOURNALDEBIT; } set { SetValue(ref _NJOURNALDEBIT, value, nameof(NJOURNALDEBIT)); } }
        private int _NJOURNALORDER; public int NJOURNALORDER { get { return _NJOURNALORDER; } set { SetValue(ref _NJOURNALORDER, value, nameof(NJOURNALORDER)); } }
        private string _CDOCNUMBER; public string CDOCNUMBER { get { return _CDOCNUMBER; } set { SetValue(ref _CDOCNUMBER, value, nameof(CDOCNUMBER)); } }
        /// <summary>
        /// cALLOWINVNo has exactly the name, casing and string type of the flag on
        /// JournalVoucherParam, so it can be copied across directly. Any lookup by name must match
        /// its lower-case first letter.
        /// </summary>
        private string _cALLOWINVNo; public string cALLOWINVNo { get { return _cALLOWINVNo; } set { SetValue(ref _cALLOWINVNo, value, nameof(cALLOWINVNo)); } }
        /// <summary>
        /// The invoice number appears twice, as NINVOICENUMBER (long) and CINVOICENUMBER (string),
        /// and they are not kept in step here. Converting between them has edge cases: long.Parse
        /// throws on text such as "INV-7", and 0.ToString() yields "0", not an empty string.
        /// </summary>
        private long _NINVOICENUMBER; public long NINVOICENUMBER { get { return _NINVOICENUMBER; } set { SetValue(ref _NINVOICENUMBER, value, nameof(NINVOICENUMBER)); } }
        private string _CDPACCOUNT; public string CDPACCOUNT { get { return _CDPACCOUNT; } set { SetValue(ref _CDPACCOUNT, value, nameof(CDPACCOUNT)); } }
        /// <summary>
        /// DINVOICEDATE is not nullable, so a line without an invoice still carries
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DINVOICEDATE; public DateTime DINVOICEDATE { get { return _DINVOICEDATE; } set { SetValue(ref _DINVOICEDATE, value, nameof(DINVOICEDATE)); } }
        private string _CINVOICENUMBER; public string CINVOICENUMBER { get { return _CINVOICENUMBER; } set { SetValue(ref _CINVOICENUMBER, value, nameof(CINVOICENUMBER)); } }
    }
}
