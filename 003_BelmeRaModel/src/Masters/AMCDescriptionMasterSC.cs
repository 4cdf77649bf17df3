/*
 * One entry of the annual charge description list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class AMCDescriptionMasterSC : ModelBase<AMCDescriptionMasterSC>
    {
        private string _CFEESDESC; public string CFEESDESC { get { return _CFEESDESC; } set { SetValue(ref _CFEESDESC, value, nameof(CFEESDESC)); } }
        private int _NAMCCODE; public int NAMCCODE { get { return _NAMCCODE; } set { SetValue(ref _NAMCCODE, value, nameof(NAMCCODE)); } }
    }
}
