/*
 * One client row of account-level security: the client's name and BO id, whether it is hidden
 * from the user (ChkHide), and the firm and user the setting is saved for. Every value goes through
 * SetValue.
 */

namespace BelmeRa.Model.Admin
{
    public class AccordLevelSecuritySC : ModelBase<AccordLevelSecuritySC>
    {
        private string _CClientName; public string CClientName { get { return _CClientName; } set { SetValue(ref _CClientName, value, nameof(CClientName)); } }
        private string _cclientboid; public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value, nameof(cclientboid)); } }
        private bool _ChkHide; public bool ChkHide { get { return _ChkHide; } set { SetValue(ref _ChkHide, value, nameof(ChkHide)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _Username; public string Username { get { return _Username; } set { SetValue(ref _Username, value, nameof(Username)); } }
    }
}
