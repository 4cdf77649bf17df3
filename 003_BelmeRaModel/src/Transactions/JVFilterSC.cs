/*
 * One journal voucher in the series search: branch code, voucher number and date.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class JVFilterSC : ModelBase<JVFilterSC>
    {
        private string _CBCODE; public string CBCODE { get { return _CBCODE; } set { SetValue(ref _CBCODE, value, nameof(CBCODE)); } }
        private int _NVOUCHERNO; public int NVOUCHERNO { get { return _NVOUCHERNO; } set { SetValue(ref _NVOUCHERNO, value, nameof(NVOUCHERNO)); } }
        private DateTime _DVOUCHERDATE; public DateTime DVOUCHERDATE { get { return _DVOUCHERDATE; } set { SetValue(ref _DVOUCHERDATE, value, nameof(DVOUCHERDATE)); } }
    }
}
