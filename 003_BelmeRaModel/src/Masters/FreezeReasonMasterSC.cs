/*
 * One entry of the freeze reason list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class FreezeReasonMasterSC : ModelBase<FreezeReasonMasterSC>
    {
        private string _CFREEZEREASON; public string CFREEZEREASON { get { return _CFREEZEREASON; } set { SetValue(ref _CFREEZEREASON, value, nameof(CFREEZEREASON)); } }
        private int _NFREEZEREASONCODE; public int NFREEZEREASONCODE { get { return _NFREEZEREASONCODE; } set { SetValue(ref _NFREEZEREASONCODE, value, nameof(NFREEZEREASONCODE)); } }
    }
}
