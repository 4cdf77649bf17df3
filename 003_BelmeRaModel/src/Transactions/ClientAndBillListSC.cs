/*
 * A client with a bill number, as the bill generation lists show them.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Each value lives in a private field. Every setter passes that field by reference, the new
    /// value and the property's own name (taken with nameof) to SetValue from ModelBase. Every
    /// getter returns the field unchanged.
    /// </summary>
    public class ClientAndBillListSC : ModelBase<ClientAndBillListSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The bill number is stored as a double here, while ClientStatusSC stores it as a string.
        /// Copying between the two types therefore needs an explicit conversion.
        /// </summary>
        private double _NBILLNUMBER; public double NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        private long _NFIRMNUMBER; public long NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
