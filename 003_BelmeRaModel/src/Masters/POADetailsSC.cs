/*
 * A power of attorney linked to an account: the master POA id, its name, the POA id and the
 * holder it stands for.
 */
namespace BelmeRa.Model.Masters
{
    public class POADetailsSC : ModelBase<POADetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        private string _CHOLDER; public string CHOLDER { get { return _CHOLDER; } set { SetValue(ref _CHOLDER, value, nameof(CHOLDER)); } }
    }
}
