/*
 * One SMS output type offered on the client master.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// An int output type, which reads 0 when unset, is paired with a description and a to-be-sent
    /// value. The to-be-sent value is text, not a bool, so it accepts any string.
    /// </summary>
    public class SMSOutputSC : ModelBase<SMSOutputSC>
    {
        private string _CSMSOUTPUTDESC; public string CSMSOUTPUTDESC { get { return _CSMSOUTPUTDESC; } set { SetValue(ref _CSMSOUTPUTDESC, value, nameof(CSMSOUTPUTDESC)); } }
        private string _CSMSTOBESEND; public string CSMSTOBESEND { get { return _CSMSTOBESEND; } set { SetValue(ref _CSMSTOBESEND, value, nameof(CSMSTOBESEND)); } }
        private int _NSMSOUTPUTTYPE; public int NSMSOUTPUTTYPE { get { return _NSMSOUTPUTTYPE; } set { SetValue(ref _NSMSOUTPUTTYPE, value, nameof(NSMSOUTPUTTYPE)); } }
    }
}
