/*
 * One entry of the frozen-for list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class FreezedForMasterSC : ModelBase<FreezedForMasterSC>
    {
        private string _CFREEZEDFOR; public string CFREEZEDFOR { get { return _CFREEZEDFOR; } set { SetValue(ref _CFREEZEDFOR, value, nameof(CFREEZEDFOR)); } }
        private string _CFREEZEDFORCODE; public string CFREEZEDFORCODE { get { return _CFREEZEDFORCODE; } set { SetValue(ref _CFREEZEDFORCODE, value, nameof(CFREEZEDFORCODE)); } }
    }
}
