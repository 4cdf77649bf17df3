/*
 * A client's UCC registration with an exchange: exchange, UCC, segment, CM id, TM id and CC id.
 */

namespace BelmeRa.Model.Masters.Client
{
    public class UCCClientInfoSC : ModelBase<UCCClientInfoSC>
    {
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private int _NCCID; public int NCCID { get { return _NCCID; } set { SetValue(ref _NCCID, value, nameof(NCCID)); } }
    }
}
