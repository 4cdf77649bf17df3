/*
 * One payment mode offered on the POA instruction screen.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one payment mode as a code and description pair. Both keep the same names and string
    /// type as in POAInstructionISINSC, so a chosen mode copies across unchanged.
    /// </summary>
    public class POAInstructionPaymentModeSC : ModelBase<POAInstructionPaymentModeSC>
    {
        private string _CINSTPAYMENTMODE; public string CINSTPAYMENTMODE { get { return _CINSTPAYMENTMODE; } set { SetValue(ref _CINSTPAYMENTMODE, value, nameof(CINSTPAYMENTMODE)); } }
        private string _CINSTPAYMENTDESC; public string CINSTPAYMENTDESC { get { return _CINSTPAYMENTDESC; } set { SetValue(ref _CINSTPAYMENTDESC, value, nameof(CINSTPAYMENTDESC)); } }
    }
}
