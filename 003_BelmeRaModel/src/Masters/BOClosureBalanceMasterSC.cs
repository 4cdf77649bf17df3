/*
 * One entry of the account closure balance list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class BOClosureBalanceMasterSC : ModelBase<BOClosureBalanceMasterSC>
    {
        private string _CCLOSUREBALANCE; public string CCLOSUREBALANCE { get { return _CCLOSUREBALANCE; } set { SetValue(ref _CCLOSUREBALANCE, value, nameof(CCLOSUREBALANCE)); } }
        private string _CCLOSUREDESC; public string CCLOSUREDESC { get { return _CCLOSUREDESC; } set { SetValue(ref _CCLOSUREDESC, value, nameof(CCLOSUREDESC)); } }
    }
}
