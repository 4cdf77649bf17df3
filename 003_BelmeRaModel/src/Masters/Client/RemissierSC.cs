/*
 * One remissier of a client with the sharing terms.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Each remissier line carries a code, a name, a CRP string and an individual breakup string.
    /// The breakup is a string, not a bool, so any text is accepted.
    /// </summary>
    public class RemissierSC : ModelBase<RemissierSC>
    {
        private string _CINDIVIDUALBREAKUP; public string CINDIVIDUALBREAKUP { get { return _CINDIVIDUALBREAKUP; } set { SetValue(ref _CINDIVIDUALBREAKUP, value, nameof(CINDIVIDUALBREAKUP)); } }
        private string _CREMISSIERCODE; public string CREMISSIERCODE { get { return _CREMISSIERCODE; } set { SetValue(ref _CREMISSIERCODE, value, nameof(CREMISSIERCODE)); } }
        private string _CREMISSIERNAME; public string CREMISSIERNAME { get { return _CREMISSIERNAME; } set { SetValue(ref _CREMISSIERNAME, value, nameof(CREMISSIERNAME)); } }
        private string _CRP; public string CRP { get { return _CRP; } set { SetValue(ref _CRP, value, nameof(CRP)); } }
        /// <summary>
        /// These are nullable ints, so null means no value was set and stays distinct from 0. A
        /// fractional share such as 7.5 percent cannot be stored, and RemissierIndividualSC uses
        /// the same types.
        /// </summary>
        private int? _NSHARINGONNET; public int? NSHARINGONNET { get { return _NSHARINGONNET; } set { SetValue(ref _NSHARINGONNET, value, nameof(NSHARINGONNET)); } }
        private int? _NSHARINGPERCENT; public int? NSHARINGPERCENT { get { return _NSHARINGPERCENT; } set { SetValue(ref _NSHARINGPERCENT, value, nameof(NSHARINGPERCENT)); } }
    }
}
