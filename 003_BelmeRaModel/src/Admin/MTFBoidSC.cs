/*
 * A margin trading facility (MTF) client code of the company parameters and whether it is active.
 */
namespace BelmeRa.Model.Admin
{
    public class MTFBoidSC : ModelBase<MTFBoidSC>
    {
        private string _cmtfclientcode; public string cmtfclientcode { get { return _cmtfclientcode; } set { SetValue(ref _cmtfclientcode, value, nameof(cmtfclientcode)); } }
        private bool _cactive; public bool cactive { get { return _cactive; } set { SetValue(ref _cactive, value, nameof(cactive)); } }
    }
}
