/*
 * A client (BO id and name) offered for client-wise billing.
 */

namespace BelmeRa.Model.Transactions
{
    public class ClientWiseBillSC : ModelBase<ClientWiseBillSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
    }
}
