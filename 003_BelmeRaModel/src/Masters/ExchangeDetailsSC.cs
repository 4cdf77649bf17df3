/*
 * One exchange of a market type.
 */
namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Two exchange identifiers are held side by side: the int NEXCHANGEID and the string
    /// CEXCHANGEID. Nothing here keeps them in step, so each has to be set on its own.
    /// </summary>
    public class ExchangeDetailsSC : ModelBase<ExchangeDetailsSC>
    {
        private int _NEXCHANGEID; public int NEXCHANGEID { get { return _NEXCHANGEID; } set { SetValue(ref _NEXCHANGEID, value, nameof(NEXCHANGEID)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        /// <summary>
        /// The clearing house id is a long, wider than the int exchange id, and it reads 0 until
        /// set.
        /// </summary>
        private long _NCLEARINGHOUSEID; public long NCLEARINGHOUSEID { get { return _NCLEARINGHOUSEID; } set { SetValue(ref _NCLEARINGHOUSEID, value, nameof(NCLEARINGHOUSEID)); } }
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        private string _CCLEARINGHOUSEDESCRIPTION; public string CCLEARINGHOUSEDESCRIPTION { get { return _CCLEARINGHOUSEDESCRIPTION; } set { SetValue(ref _CCLEARINGHOUSEDESCRIPTION, value, nameof(CCLEARINGHOUSEDESCRIPTION)); } }
    }
}
