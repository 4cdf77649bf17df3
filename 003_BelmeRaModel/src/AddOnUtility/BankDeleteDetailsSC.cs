/*
 * One cash/bank entry that can be deleted: entry number, dates, voucher and financial year. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    public class BankDeleteDetailsSC : ModelBase<BankDeleteDetailsSC>
    {
        /// <summary>
        /// NENTRYNO is 0 until it is set, because an int field starts at its default.
        /// </summary>
        private int _NENTRYNO; public int NENTRYNO { get { return _NENTRYNO; } set { SetValue(ref _NENTRYNO, value, nameof(NENTRYNO)); } }
        /// <summary>
        /// If never assigned, DENTRYDATE and DVALUEDATE stay at DateTime.MinValue rather than being
        /// empty.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private DateTime _DVALUEDATE; public DateTime DVALUEDATE { get { return _DVALUEDATE; } set { SetValue(ref _DVALUEDATE, value, nameof(DVALUEDATE)); } }
        /// <summary>
        /// CVOUCHERNO and CFINANCIALYEAR are null until they are set.
        /// </summary>
        private string _CVOUCHERNO; public string CVOUCHERNO { get { return _CVOUCHERNO; } set { SetValue(ref _CVOUCHERNO, value, nameof(CVOUCHERNO)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        /// <summary>
        /// Unlike the two dates above, DDATE is nullable and can hold no date at all. Each setter
        /// passes its own name through nameof, so renaming a property keeps the name given to
        /// SetValue in step.
        /// </summary>
        private DateTime? _DDATE; public DateTime? DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
    }
}
