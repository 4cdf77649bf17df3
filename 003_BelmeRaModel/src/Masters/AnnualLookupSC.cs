/*
 * One entry of the annual income list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class AnnualLookupSC : ModelBase<AnnualLookupSC>
    {
        private string _CAICODE; public string CAICODE { get { return _CAICODE; } set { SetValue(ref _CAICODE, value, nameof(CAICODE)); } }
        private string _CAIDESCRIPTION; public string CAIDESCRIPTION { get { return _CAIDESCRIPTION; } set { SetValue(ref _CAIDESCRIPTION, value, nameof(CAIDESCRIPTION)); } }
    }
}
