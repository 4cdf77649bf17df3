/*
 * One line of a journal voucher print: voucher, account, debit or credit, description, and its
 * serial number within the voucher.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Passes its own type to ModelBase and holds only assigned values.
    /// </summary>
    public class JVVoucharPrintSC : ModelBase<JVVoucharPrintSC>
    {
        /// <summary>
        /// Setters use SetValue with the field by ref and the name from nameof.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private DateTime _DJOURNALDATE; public DateTime DJOURNALDATE { get { return _DJOURNALDATE; } set { SetValue(ref _DJOURNALDATE, value, nameof(DJOURNALDATE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        /// <summary>
        /// The financial year is held as text, not as a number or date.
        /// </summary>
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CJOURNALVOUCHER; public string CJOURNALVOUCHER { get { return _CJOURNALVOUCHER; } set { SetValue(ref _CJOURNALVOUCHER, value, nameof(CJOURNALVOUCHER)); } }
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        /// <summary>
        /// Unlike JVREMainSC and JournalRegisterReportSC, debit and credit here are plain doubles,
        /// so an absent side reads 0. An explicit cast from a null double? throws
        /// InvalidOperationException, so copying from those classes needs ?? 0 or
        /// GetValueOrDefault.
        /// </summary>
        private double _NJOURNALDEBIT; public double NJOURNALDEBIT { get { return _NJOURNALDEBIT; } set { SetValue(ref _NJOURNALDEBIT, value, nameof(NJOURNALDEBIT)); } }
        private double _NJOURNALCREDIT; public double NJOURNALCREDIT { get { return _NJOURNALCREDIT; } set { SetValue(ref _NJOURNALCREDIT, value, nameof(NJOURNALCREDIT)); } }
        /// <summary>
        /// The debit/credit flag text and the two amounts are stored separately. Nothing here
        /// checks that the flag matches which amount is non-zero.
        /// </summary>
        private string _CJOURNALDEBITCREDIT; public string CJOURNALDEBITCREDIT { get { return _CJOURNALDEBITCREDIT; } set { SetValue(ref _CJOURNALDEBITCREDIT, value, nameof(CJOURNALDEBITCREDIT)); } }
        private string _CJOURNALDESCRIPTION; public string CJOURNALDESCRIPTION { get { return _CJOURNALDESCRIPTION; } set { SetValue(ref _CJOURNALDESCRIPTION, value, nameof(CJOURNALDESCRIPTION)); } }
        /// <summary>
        /// NJOURNALORDER and NSRNO are two separate int positions, and neither is derived from the
        /// other.
        /// </summary>
        private int _NJOURNALORDER; public int NJOURNALORDER { get { return _NJOURNALORDER; } set { SetValue(ref _NJOURNALORDER, value, nameof(NJOURNALORDER)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private int _NSRNO; public int NSRNO { get { return _NSRNO; } set { SetValue(ref _NSRNO, value, nameof(NSRNO)); } }
    }
}
