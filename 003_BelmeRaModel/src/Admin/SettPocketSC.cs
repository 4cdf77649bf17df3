/*
 * A settlement pocket account of the company parameters: the clearing member BO id, the exchange,
 * the client name and whether the firm opts for the pocket.
 */
namespace BelmeRa.Model.Admin
{
    public class SettPocketSC : ModelBase<SettPocketSC>
    {
        private string _ccmboid; public string ccmboid { get { return _ccmboid; } set { SetValue(ref _ccmboid, value, nameof(ccmboid)); } }
        private string _coptforsettlementpocket; public string coptforsettlementpocket { get { return _coptforsettlementpocket; } set { SetValue(ref _coptforsettlementpocket, value, nameof(coptforsettlementpocket)); } }
        private string _cexchangecode; public string cexchangecode { get { return _cexchangecode; } set { SetValue(ref _cexchangecode, value, nameof(cexchangecode)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
    }
}
