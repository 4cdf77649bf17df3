/*
 * One branch or family of an e-mail run and what became of its mail: code, name and send status.
 * Every value goes through SetValue.
 */

namespace BelmeRa.Model.Utilities
{
    public class SendBRFMEmailSC : ModelBase<SendBRFMEmailSC>
    {
        private string _CBRFMCODE; public string CBRFMCODE { get { return _CBRFMCODE; } set { SetValue(ref _CBRFMCODE, value, nameof(CBRFMCODE)); } }
        private string _CBRFMNAME; public string CBRFMNAME { get { return _CBRFMNAME; } set { SetValue(ref _CBRFMNAME, value, nameof(CBRFMNAME)); } }
        private string _CBRFMSTATUS; public string CBRFMSTATUS { get { return _CBRFMSTATUS; } set { SetValue(ref _CBRFMSTATUS, value, nameof(CBRFMSTATUS)); } }
    }
}
