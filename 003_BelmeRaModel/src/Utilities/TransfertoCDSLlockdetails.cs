/*
 * The lock date of a firm for journal vouchers. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    public class TransfertoCDSLlockdetails : ModelBase<TransfertoCDSLlockdetails>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private DateTime _IJVDATE; public DateTime IJVDATE { get { return _IJVDATE; } set { SetValue(ref _IJVDATE, value, nameof(IJVDATE)); } }
    }
}
