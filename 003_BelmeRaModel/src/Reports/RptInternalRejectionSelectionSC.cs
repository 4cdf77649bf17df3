/*
 * One entry a user picks an internal rejection letter by: client and the selection value.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds one pick-list entry. CCLIENTBOID, CCLIENTNAME and Selection are strings that stay null
    /// until set, NFIRMNUMBER defaults to 0, and every setter goes through the inherited SetValue
    /// with its property name.
    /// </summary>
    public class RptInternalRejectionSelectionSC : ModelBase<RptInternalRejectionSelectionSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _Selection; public string Selection { get { return _Selection; } set { SetValue(ref _Selection, value, nameof(Selection)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
