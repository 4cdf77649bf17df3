/*
 * One entry of the bank account type list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class AccountTypeMasterSC : ModelBase<AccountTypeMasterSC>
    {
        private string _CBANKACCOUNTTYPE; public string CBANKACCOUNTTYPE { get { return _CBANKACCOUNTTYPE; } set { SetValue(ref _CBANKACCOUNTTYPE, value, nameof(CBANKACCOUNTTYPE)); } }
        private string _CBANKACCOUNTTYPEDESC; public string CBANKACCOUNTTYPEDESC { get { return _CBANKACCOUNTTYPEDESC; } set { SetValue(ref _CBANKACCOUNTTYPEDESC, value, nameof(CBANKACCOUNTTYPEDESC)); } }
    }
}
