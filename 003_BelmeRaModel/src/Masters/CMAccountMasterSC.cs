/*
 * One clearing member account: name, member id, exchange, clearing house, trade id and
 * the settlement, early pay-in and principal accounts.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Every property stores through the base SetValue with its name taken from nameof. Apart from
    /// two ints, everything here is a string. The class does not check the settlement, early pay-in
    /// or principal account strings against any format.
    /// </summary>
    public class CMAccountMasterSC : ModelBase<CMAccountMasterSC>
    {
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CCMNAME; public string CCMNAME { get { return _CCMNAME; } set { SetValue(ref _CCMNAME, value, nameof(CCMNAME)); } }
        private string _CEARLYPAYINACCOUNT; public string CEARLYPAYINACCOUNT { get { return _CEARLYPAYINACCOUNT; } set { SetValue(ref _CEARLYPAYINACCOUNT, value, nameof(CEARLYPAYINACCOUNT)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CMPRINCIPLEACCOUNT; public string CMPRINCIPLEACCOUNT { get { return _CMPRINCIPLEACCOUNT; } set { SetValue(ref _CMPRINCIPLEACCOUNT, value, nameof(CMPRINCIPLEACCOUNT)); } }
        private string _CTRADEID; public string CTRADEID { get { return _CTRADEID; } set { SetValue(ref _CTRADEID, value, nameof(CTRADEID)); } }
        private string _CUNIFIEDSETTACCOUNT; public string CUNIFIEDSETTACCOUNT { get { return _CUNIFIEDSETTACCOUNT; } set { SetValue(ref _CUNIFIEDSETTACCOUNT, value, nameof(CUNIFIEDSETTACCOUNT)); } }
        /// <summary>
        /// The clearing house id and firm number are ints and read 0 when unset.
        /// </summary>
        private int _NCLEARINGHOUSEID; public int NCLEARINGHOUSEID { get { return _NCLEARINGHOUSEID; } set { SetValue(ref _NCLEARINGHOUSEID, value, nameof(NCLEARINGHOUSEID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
