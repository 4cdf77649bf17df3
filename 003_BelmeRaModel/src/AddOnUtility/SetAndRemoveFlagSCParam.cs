/*
 * The set/remove flag screen's window type and count, with the firm. Every value goes through
 * SetValue.
 */

namespace BelmeRa.Model.AddOnUtility
{
    public class SetAndRemoveFlagSCParam : ModelBase<SetAndRemoveFlagSCParam>
    {
        private string _CWINDOWTYPE; public string CWINDOWTYPE { get { return _CWINDOWTYPE; } set { SetValue(ref _CWINDOWTYPE, value, nameof(CWINDOWTYPE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NCount; public long NCount { get { return _NCount; } set { SetValue(ref _NCount, value, nameof(NCount)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
    }
}
