/*
 * An exchange: its short code and id.
 */
namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// This model holds only the short code and the string id, with no numeric exchange id or
    /// clearing house as in ExchangeDetailsSC. Both values are null until set.
    /// </summary>
    public class ExchangeMasterSC : ModelBase<ExchangeMasterSC>
    {
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
    }
}
