/*
 * One entry of the customer category list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class CategoryMasterSC : ModelBase<CategoryMasterSC>
    {
        private string _CCUSTOMERCATEGORY; public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
        private string _CCUSTOMERCATEGORYCODE; public string CCUSTOMERCATEGORYCODE { get { return _CCUSTOMERCATEGORYCODE; } set { SetValue(ref _CCUSTOMERCATEGORYCODE, value, nameof(CCUSTOMERCATEGORYCODE)); } }
    }
}
