/*
 * One cash/bank ledger entry shown for manual bank reconciliation: date, voucher, account, cheque,
 * description, receipt and payment amounts, value date and the entry numbers that identify it.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every setter goes through the base class's SetValue with nameof, and no property is computed
    /// from another. Names, amounts and dates are only what the caller loads into the row.
    /// </summary>
    public class BankRecoManualSC : ModelBase<BankRecoManualSC>
    {
        private string _CACCTCODE; public string CACCTCODE { get { return _CACCTCODE; } set { SetValue(ref _CACCTCODE, value, nameof(CACCTCODE)); } }
        private string _CACCTNAME; public string CACCTNAME { get { return _CACCTNAME; } set { SetValue(ref _CACCTNAME, value, nameof(CACCTNAME)); } }
        private string _CCHEQUE; public string CCHEQUE { get { return _CCHEQUE; } set { SetValue(ref _CCHEQUE, value, nameof(CCHEQUE)); } }
        private string _CCOL10; public string CCOL10 { get { return _CCOL10; } set { SetValue(ref _CCOL10, value, nameof(CCOL10)); } }
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        /// <summary>
        /// COLDDATE and DVALUEDATE are strings while DDATE is a DateTime. Any date comparison or
        /// sort on the string fields needs parsing first; as text, "10/01" sorts before "9/01".
        /// </summary>
        private string _COLDDATE; public string COLDDATE { get { return _COLDDATE; } set { SetValue(ref _COLDDATE, value, nameof(COLDDATE)); } }
        /// <summary>
        /// CPAYMENT and CRECEIPT are plain doubles that read 0 when unset. As binary floating
        /// point, 0.1 + 0.2 gives 0.30000000000000004, so totals built from them may need rounding
        /// before they are compared.
        /// </summary>
        private double _CPAYMENT; public double CPAYMENT { get { return _CPAYMENT; } set { SetValue(ref _CPAYMENT, value, nameof(CPAYMENT)); } }
        private double _CRECEIPT; public double CRECEIPT { get { return _CRECEIPT; } set { SetValue(ref _CRECEIPT, value, nameof(CRECEIPT)); } }
        private string _CVOUCHER; public string CVOUCHER { get { return _CVOUCHER; } set { SetValue(ref _CVOUCHER, value, nameof(CVOUCHER)); } }
        private DateTime _DDATE; public DateTime DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
        private string _DVALUEDATE; public string DVALUEDATE { get { return _DVALUEDATE; } set { SetValue(ref _DVALUEDATE, value, nameof(DVALUEDATE)); } }
        /// <summary>
        /// Both entry numbers are non-nullable ints, so an unset row reads 0 in each, and the class
        /// cannot tell that apart from a real 0.
        /// </summary>
        private int _NENTRYNUMBER; public int NENTRYNUMBER { get { return _NENTRYNUMBER; } set { SetValue(ref _NENTRYNUMBER, value, nameof(NENTRYNUMBER)); } }
        private int _NORDERENTRYNUMBER; public int NORDERENTRYNUMBER { get { return _NORDERENTRYNUMBER; } set { SetValue(ref _NORDERENTRYNUMBER, value, nameof(NORDERENTRYNUMBER)); } }
    }
}
