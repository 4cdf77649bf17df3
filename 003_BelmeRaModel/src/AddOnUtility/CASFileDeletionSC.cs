/*
 * One CAS file generation that can be deleted: its date and month. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    public class CASFileDeletionSC : ModelBase<CASFileDeletionSC>
    {
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CMONTHYEAR; public string CMONTHYEAR { get { return _CMONTHYEAR; } set { SetValue(ref _CMONTHYEAR, value, nameof(CMONTHYEAR)); } }
    }
}
