/*
 * One SMS message text for an output type.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// SMS text row whose setters go through ModelBase's SetValue.
    /// </summary>
    public class SMSMessageMasterSC : ModelBase<SMSMessageMasterSC>
    {
        /// <summary>
        /// Plain string with no length limit here, even though a single GSM SMS segment carries at
        /// most 160 seven-bit characters.
        /// </summary>
        private string _CSMSMESSAGE; public string CSMSMESSAGE { get { return _CSMSMESSAGE; } set { SetValue(ref _CSMSMESSAGE, value, nameof(CSMSMESSAGE)); } }
        private string _CSMSOUTPUTDESC; public string CSMSOUTPUTDESC { get { return _CSMSOUTPUTDESC; } set { SetValue(ref _CSMSOUTPUTDESC, value, nameof(CSMSOUTPUTDESC)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// An int code, with CSMSOUTPUTDESC holding its text; the two are set separately.
        /// </summary>
        private int _NSMSOUTPUTTYPE; public int NSMSOUTPUTTYPE { get { return _NSMSOUTPUTTYPE; } set { SetValue(ref _NSMSOUTPUTTYPE, value, nameof(NSMSOUTPUTTYPE)); } }
    }
}
