/*
 * A branch's security setting: its code, name and whether its users may log in to the DP.
 */
namespace BelmeRa.Model.Admin
{
    public class BranchSecuritySC : ModelBase<BranchSecuritySC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CALLOWDPLOGIN; public string CALLOWDPLOGIN { get { return _CALLOWDPLOGIN; } set { SetValue(ref _CALLOWDPLOGIN, value, nameof(CALLOWDPLOGIN)); } }
    }
}
