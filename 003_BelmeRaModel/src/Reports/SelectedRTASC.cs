/*
 * One registrar and transfer agent (RTA) picked for a report run: its code and name.
 */

namespace BelmeRa.Model.Reports
{
    public class SelectedRTASC : ModelBase<SelectedRTASC>
    {
        private long _NRTACODE; public long NRTACODE { get { return _NRTACODE; } set { SetValue(ref _NRTACODE, value, nameof(NRTACODE)); } }
        private string _CRTANAME; public string CRTANAME { get { return _CRTANAME; } set { SetValue(ref _CRTANAME, value, nameof(CRTANAME)); } }
    }
}
