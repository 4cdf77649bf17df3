/*
 * One entry of the nationality list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class NationalityMasterSC : ModelBase<NationalityMasterSC>
    {
        private string _CNATIONALITYCODE; public string CNATIONALITYCODE { get { return _CNATIONALITYCODE; } set { SetValue(ref _CNATIONALITYCODE, value, nameof(CNATIONALITYCODE)); } }
        private string _CNATIONDESCRIPTION; public string CNATIONDESCRIPTION { get { return _CNATIONDESCRIPTION; } set { SetValue(ref _CNATIONDESCRIPTION, value, nameof(CNATIONDESCRIPTION)); } }
    }
}
