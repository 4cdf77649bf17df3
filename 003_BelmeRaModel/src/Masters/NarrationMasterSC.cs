/*
 * One narration of the narration master: code and text.
 */

namespace BelmeRa.Model.Masters
{
    public class NarrationMasterSC : ModelBase<NarrationMasterSC>
    {
        private string _CNACODE; public string CNACODE { get { return _CNACODE; } set { SetValue(ref _CNACODE, value, nameof(CNACODE)); } }
        private string _CNADESC; public string CNADESC { get { return _CNADESC; } set { SetValue(ref _CNADESC, value, nameof(CNADESC)); } }
    }
}
