/*
 * The manual bank reconciliation request: firm, financial year, bank account code, month and the
 * clearance date written back.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Each setter only hands its backing field and property name to the base class's SetValue, and
    /// nothing here validates input. An unset CACCTCODE or CMONTH is therefore null, and an unset
    /// NFIRMNUMBER is 0.
    /// </summary>
    public class BankRecoManualParamSC : ModelBase<BankRecoManualParamSC>
    {
        private string _CACCTCODE; public string CACCTCODE { get { return _CACCTCODE; } set { SetValue(ref _CACCTCODE, value, nameof(CACCTCODE)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CMONTH; public string CMONTH { get { return _CMONTH; } set { SetValue(ref _CMONTH, value, nameof(CMONTH)); } }
        /// <summary>
        /// DClearanceDate is not nullable, so if it is never assigned it carries DateTime.MinValue,
        /// not an absent value.
        /// </summary>
        private DateTime _DClearanceDate; public DateTime DClearanceDate { get { return _DClearanceDate; } set { SetValue(ref _DClearanceDate, value, nameof(DClearanceDate)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
