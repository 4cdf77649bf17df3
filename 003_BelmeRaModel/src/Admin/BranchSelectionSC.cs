/*
 * A branch that can be chosen on the branch security screen: its code and name.
 */
namespace BelmeRa.Model.Admin
{
    public class BranchSelectionSC : ModelBase<BranchSelectionSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
    }
}
