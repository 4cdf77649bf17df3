/*
 * One entry of the account closure reason (with its status) list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class BOClosureReasonMasterSC : ModelBase<BOClosureReasonMasterSC>
    {
        private string _CCLOSUREDESC; public string CCLOSUREDESC { get { return _CCLOSUREDESC; } set { SetValue(ref _CCLOSUREDESC, value, nameof(CCLOSUREDESC)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private int _NCLOSURECODE; public int NCLOSURECODE { get { return _NCLOSURECODE; } set { SetValue(ref _NCLOSURECODE, value, nameof(NCLOSURECODE)); } }
    }
}
