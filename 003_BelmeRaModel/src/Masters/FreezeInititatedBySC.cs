/*
 * One entry of the freeze initiator list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class FreezeInititatedBySC : ModelBase<FreezeInititatedBySC>
    {
        private string _CFREEZEINITIATEDBY; public string CFREEZEINITIATEDBY { get { return _CFREEZEINITIATEDBY; } set { SetValue(ref _CFREEZEINITIATEDBY, value, nameof(CFREEZEINITIATEDBY)); } }
        private int _NFREEZEINITIATEDBYCODE; public int NFREEZEINITIATEDBYCODE { get { return _NFREEZEINITIATEDBYCODE; } set { SetValue(ref _NFREEZEINITIATEDBYCODE, value, nameof(NFREEZEINITIATEDBYCODE)); } }
    }
}
