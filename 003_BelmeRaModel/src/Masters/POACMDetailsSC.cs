/*
 * One clearing-member link of a POA holder: exchange, clearing house, CM id and name, CM BO account
 * and whether the CM id is mapped to the POA.
 */
namespace BelmeRa.Model.Masters
{
    public class POACMDetailsSC : ModelBase<POACMDetailsSC>
    {
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        private int _NCLEARINGHOUSEID; public int NCLEARINGHOUSEID { get { return _NCLEARINGHOUSEID; } set { SetValue(ref _NCLEARINGHOUSEID, value, nameof(NCLEARINGHOUSEID)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CCMNAME; public string CCMNAME { get { return _CCMNAME; } set { SetValue(ref _CCMNAME, value, nameof(CCMNAME)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CUNIFIEDSETTACCOUNT; public string CUNIFIEDSETTACCOUNT { get { return _CUNIFIEDSETTACCOUNT; } set { SetValue(ref _CUNIFIEDSETTACCOUNT, value, nameof(CUNIFIEDSETTACCOUNT)); } }
        private bool _cMapCmId; public bool cMapCmId { get { return _cMapCmId; } set { SetValue(ref _cMapCmId, value, nameof(cMapCmId)); } }
    }
}
