/*
 * One entry of the freeze sub-option list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class FreezeSubOptionMasterSC : ModelBase<FreezeSubOptionMasterSC>
    {
        private string _CFREEZESUBOPTION; public string CFREEZESUBOPTION { get { return _CFREEZESUBOPTION; } set { SetValue(ref _CFREEZESUBOPTION, value, nameof(CFREEZESUBOPTION)); } }
        private int _NFREEZESUBOPTIONCODE; public int NFREEZESUBOPTIONCODE { get { return _NFREEZESUBOPTIONCODE; } set { SetValue(ref _NFREEZESUBOPTIONCODE, value, nameof(NFREEZESUBOPTIONCODE)); } }
    }
}
