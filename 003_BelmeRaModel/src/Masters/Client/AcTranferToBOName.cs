/*
 * The account a closure transfers to: its name and status, which decide whether it may receive the
 * transfer.
 */

namespace BelmeRa.Model.Masters.Client
{
    public class AcTranferToBOName : ModelBase<AcTranferToBOName>
    {
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
    }
}
