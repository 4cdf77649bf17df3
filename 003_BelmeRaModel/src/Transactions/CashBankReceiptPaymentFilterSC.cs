/*
 * Filters cash and bank vouchers by book code, voucher number and voucher date. It has no Display
 * attributes, so it carries no grid labels.
 */
using BelmeRa.Model;
using System;

namespace BelmeRa.Model.Transactions
{
    public class CashBankReceiptPaymentFilterSC : ModelBase<CashBankReceiptPaymentFilterSC>
    {
        string _CBCODE;
        public string CBCODE
        {
            get { return _CBCODE; }
            set
            {
                SetValue(ref _CBCODE, value, "CBCODE");
            }
        }

        int _NVOUCHERNO;
        public int NVOUCHERNO
        {
            get { return _NVOUCHERNO; }
            set
            {
                SetValue(ref _NVOUCHERNO, value, "NVOUCHERNO");
            }
        }

        /// <summary>
        /// Not nullable, so an unassigned date reads as DateTime.MinValue, just as an unassigned
        /// voucher number reads as 0.
        /// </summary>
        DateTime _DVOUCHERDATE;
        public DateTime DVOUCHERDATE
        {
            get { return _DVOUCHERDATE; }
            set
            {
                SetValue(ref _DVOUCHERDATE, value, "DVOUCHERDATE");
            }
        }
    }
}
