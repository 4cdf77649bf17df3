/*
 * One account left out of a transaction type in the front-office export, with the
 * transaction type and whether it is excluded.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Mixes upper- and lower-case property names; since each setter passes nameof its own property
    /// to SetValue, the reported name is exactly as declared, e.g. cexclude rather than CEXCLUDE.
    /// </summary>
    public class MilesExcludeClientSC : ModelBase<MilesExcludeClientSC>
    {
        private string _CClientName; public string CClientName { get { return _CClientName; } set { SetValue(ref _CClientName, value, nameof(CClientName)); } }
        /// <summary>
        /// The transaction type is held three ways, with CTRANSACTIONTYPEDATA and
        /// CTRANTYPEDESCRIPTION; they are independent strings that the setters do not keep in step.
        /// </summary>
        private string _CTRANSACTIONTYPE; public string CTRANSACTIONTYPE { get { return _CTRANSACTIONTYPE; } set { SetValue(ref _CTRANSACTIONTYPE, value, nameof(CTRANSACTIONTYPE)); } }
        private string _CTRANSACTIONTYPEDATA; public string CTRANSACTIONTYPEDATA { get { return _CTRANSACTIONTYPEDATA; } set { SetValue(ref _CTRANSACTIONTYPEDATA, value, nameof(CTRANSACTIONTYPEDATA)); } }
        private string _CTRANTYPEDESCRIPTION; public string CTRANTYPEDESCRIPTION { get { return _CTRANTYPEDESCRIPTION; } set { SetValue(ref _CTRANTYPEDESCRIPTION, value, nameof(CTRANTYPEDESCRIPTION)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _ccadesc; public string ccadesc { get { return _ccadesc; } set { SetValue(ref _ccadesc, value, nameof(ccadesc)); } }
        private string _ccatype; public string ccatype { get { return _ccatype; } set { SetValue(ref _ccatype, value, nameof(ccatype)); } }
        private string _cclientboid; public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value, nameof(cclientboid)); } }
        /// <summary>
        /// A bool, so a row never set reads as false, meaning not excluded, and there is no third
        /// state for undecided.
        /// </summary>
        private bool _cexclude; public bool cexclude { get { return _cexclude; } set { SetValue(ref _cexclude, value, nameof(cexclude)); } }
    }
}
