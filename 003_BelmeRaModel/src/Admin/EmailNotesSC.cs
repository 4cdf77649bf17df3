/*
 * A firm's e-mail note: the note text and the firm number. Every value goes through SetValue.
 */

namespace BelmeRa.Model.Admin
{
    public class EmailNotesSC : ModelBase<EmailNotesSC>
    {
        private string _CNOTES1; public string CNOTES1 { get { return _CNOTES1; } set { SetValue(ref _CNOTES1, value, nameof(CNOTES1)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
