/*
 * One entry of the account closure type list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class BOClosureTypeMasterSC : ModelBase<BOClosureTypeMasterSC>
    {
        private string _CCLOSUREDESC; public string CCLOSUREDESC { get { return _CCLOSUREDESC; } set { SetValue(ref _CCLOSUREDESC, value, nameof(CCLOSUREDESC)); } }
        private string _CCLOSURETYPE; public string CCLOSURETYPE { get { return _CCLOSURETYPE; } set { SetValue(ref _CCLOSURETYPE, value, nameof(CCLOSURETYPE)); } }
    }
}
