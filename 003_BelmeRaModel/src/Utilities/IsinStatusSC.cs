/*
 * One security as the back office (LD) and the depository see it: codes and statuses. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    public class IsinStatusSC : ModelBase<IsinStatusSC>
    {
        private string _ISINCODE; public string ISINCODE { get { return _ISINCODE; } set { SetValue(ref _ISINCODE, value, nameof(ISINCODE)); } }
        private string _SCRIPCODE; public string SCRIPCODE { get { return _SCRIPCODE; } set { SetValue(ref _SCRIPCODE, value, nameof(SCRIPCODE)); } }
        private string _SCRIPNAME; public string SCRIPNAME { get { return _SCRIPNAME; } set { SetValue(ref _SCRIPNAME, value, nameof(SCRIPNAME)); } }
        private string _LDSTATUS; public string LDSTATUS { get { return _LDSTATUS; } set { SetValue(ref _LDSTATUS, value, nameof(LDSTATUS)); } }
        private string _CDSLSTATUS; public string CDSLSTATUS { get { return _CDSLSTATUS; } set { SetValue(ref _CDSLSTATUS, value, nameof(CDSLSTATUS)); } }
    }
}
