/*
 * One entry of the instruction payment mode list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class InstructionPaymentModeSC : ModelBase<InstructionPaymentModeSC>
    {
        private string _CINSTPAYMENTDESC; public string CINSTPAYMENTDESC { get { return _CINSTPAYMENTDESC; } set { SetValue(ref _CINSTPAYMENTDESC, value, nameof(CINSTPAYMENTDESC)); } }
        private string _CINSTPAYMENTMODE; public string CINSTPAYMENTMODE { get { return _CINSTPAYMENTMODE; } set { SetValue(ref _CINSTPAYMENTMODE, value, nameof(CINSTPAYMENTMODE)); } }
    }
}
