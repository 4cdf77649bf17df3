/*
 * One entry of the change-of-name reason list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class ChangeNameReasonMasterSC : ModelBase<ChangeNameReasonMasterSC>
    {
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        private string _CREASONCODE; public string CREASONCODE { get { return _CREASONCODE; } set { SetValue(ref _CREASONCODE, value, nameof(CREASONCODE)); } }
    }
}
