/*
 * The kind of SMS or mail sent to clients: the firm, the option chosen and its message text, the SMS
 * type number, the file type written to the send log and the special message.
 */
namespace BelmeRa.Model.Utilities
{
    public class SMSTypeSC : ModelBase<SMSTypeSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _mSelectedOption; public string mSelectedOption { get { return _mSelectedOption; } set { SetValue(ref _mSelectedOption, value, nameof(mSelectedOption)); } }
        private string _mSelectedDetails; public string mSelectedDetails { get { return _mSelectedDetails; } set { SetValue(ref _mSelectedDetails, value, nameof(mSelectedDetails)); } }
        private int _mSMSType; public int mSMSType { get { return _mSMSType; } set { SetValue(ref _mSMSType, value, nameof(mSMSType)); } }
        private string _mFileType; public string mFileType { get { return _mFileType; } set { SetValue(ref _mFileType, value, nameof(mFileType)); } }
        private string _CSPECIALMESSAGE; public string CSPECIALMESSAGE { get { return _CSPECIALMESSAGE; } set { SetValue(ref _CSPECIALMESSAGE, value, nameof(CSPECIALMESSAGE)); } }
    }
}
