/*
 * One entry of the freeze quantity type list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class FreezeQuantityTypeSC : ModelBase<FreezeQuantityTypeSC>
    {
        private string _CFREEZEQTYTYPE; public string CFREEZEQTYTYPE { get { return _CFREEZEQTYTYPE; } set { SetValue(ref _CFREEZEQTYTYPE, value, nameof(CFREEZEQTYTYPE)); } }
        private string _CFREEZEQTYTYPECODE; public string CFREEZEQTYTYPECODE { get { return _CFREEZEQTYTYPECODE; } set { SetValue(ref _CFREEZEQTYTYPECODE, value, nameof(CFREEZEQTYTYPECODE)); } }
    }
}
