/*
 * One entry of the geographical area list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class GeographicalMasterSC : ModelBase<GeographicalMasterSC>
    {
        private string _CGEOCODE; public string CGEOCODE { get { return _CGEOCODE; } set { SetValue(ref _CGEOCODE, value, nameof(CGEOCODE)); } }
        private string _CGEODESCRIPTION; public string CGEODESCRIPTION { get { return _CGEODESCRIPTION; } set { SetValue(ref _CGEODESCRIPTION, value, nameof(CGEODESCRIPTION)); } }
    }
}
