/*
 * The automatic bank reconciliation request: firm, financial year, bank account code, period and
 * the reconciliation status option.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Setters only store through the base class's SetValue. Nothing here checks that DSTARTDATE is
    /// on or before DENDDATE, so the order of the period rests with whoever fills the object.
    /// </summary>
    public class BankRecoParamSC : ModelBase<BankRecoParamSC>
    {
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CFROMCODE; public string CFROMCODE { get { return _CFROMCODE; } set { SetValue(ref _CFROMCODE, value, nameof(CFROMCODE)); } }
        private DateTime _DENDDATE; public DateTime DENDDATE { get { return _DENDDATE; } set { SetValue(ref _DENDDATE, value, nameof(DENDDATE)); } }
        private DateTime _DSTARTDATE; public DateTime DSTARTDATE { get { return _DSTARTDATE; } set { SetValue(ref _DSTARTDATE, value, nameof(DSTARTDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// RECOSTATUS is a free string with no allowed values defined in this class, and it is null
        /// until set.
        /// </summary>
        private string _RECOSTATUS; public string RECOSTATUS { get { return _RECOSTATUS; } set { SetValue(ref _RECOSTATUS, value, nameof(RECOSTATUS)); } }
    }
}
