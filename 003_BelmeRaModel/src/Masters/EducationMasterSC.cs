/*
 * One entry of the customer education list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class EducationMasterSC : ModelBase<EducationMasterSC>
    {
        private string _CCUSTOMEREDUCATION; public string CCUSTOMEREDUCATION { get { return _CCUSTOMEREDUCATION; } set { SetValue(ref _CCUSTOMEREDUCATION, value, nameof(CCUSTOMEREDUCATION)); } }
        private string _CCUSTOMEREDUCATIONCODE; public string CCUSTOMEREDUCATIONCODE { get { return _CCUSTOMEREDUCATIONCODE; } set { SetValue(ref _CCUSTOMEREDUCATIONCODE, value, nameof(CCUSTOMEREDUCATIONCODE)); } }
    }
}
