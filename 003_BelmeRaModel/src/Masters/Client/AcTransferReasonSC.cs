/*
 * One closure reason offered on the account closure transfer screen: its code, description and
 * status.
 */

namespace BelmeRa.Model.Masters.Client
{
    public class AcTransferReasonSC : ModelBase<AcTransferReasonSC>
    {
        private string _CCLOSURECODE; public string CCLOSURECODE { get { return _CCLOSURECODE; } set { SetValue(ref _CCLOSURECODE, value, nameof(CCLOSURECODE)); } }
        private string _CCLOSUREDESC; public string CCLOSUREDESC { get { return _CCLOSUREDESC; } set { SetValue(ref _CCLOSUREDESC, value, nameof(CCLOSUREDESC)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
