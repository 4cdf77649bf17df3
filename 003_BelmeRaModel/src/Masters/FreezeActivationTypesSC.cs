/*
 * One entry of the freeze activation type list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class FreezeActivationTypesSC : ModelBase<FreezeActivationTypesSC>
    {
        private string _CFREEZEACTIVATIONTYPE; public string CFREEZEACTIVATIONTYPE { get { return _CFREEZEACTIVATIONTYPE; } set { SetValue(ref _CFREEZEACTIVATIONTYPE, value, nameof(CFREEZEACTIVATIONTYPE)); } }
        private int _NFREEZEACTIVATIONTYPECODE; public int NFREEZEACTIVATIONTYPECODE { get { return _NFREEZEACTIVATIONTYPECODE; } set { SetValue(ref _NFREEZEACTIVATIONTYPECODE, value, nameof(NFREEZEACTIVATIONTYPECODE)); } }
    }
}
