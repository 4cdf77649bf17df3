/*
 * One message printed on letters and reports: its code, text and description.
 */

namespace BelmeRa.Model.Masters
{
    public class LetterReportMessageSC : ModelBase<LetterReportMessageSC>
    {
        private string _CCODEDATA; public string CCODEDATA { get { return _CCODEDATA; } set { SetValue(ref _CCODEDATA, value, nameof(CCODEDATA)); } }
        private string _CCODEDESC; public string CCODEDESC { get { return _CCODEDESC; } set { SetValue(ref _CCODEDESC, value, nameof(CCODEDESC)); } }
        private int _NCODE; public int NCODE { get { return _NCODE; } set { SetValue(ref _NCODE, value, nameof(NCODE)); } }
    }
}
