/*
 * One opening of a menu by the signed-in user, recorded for the daily-hits report: the firm and
 * the menu's name.
 */
namespace BelmeRa.Model.Authentication
{
    public class MenuHitSC : ModelBase<MenuHitSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CMENUNAME; public string CMENUNAME { get { return _CMENUNAME; } set { SetValue(ref _CMENUNAME, value, nameof(CMENUNAME)); } }
    }
}
