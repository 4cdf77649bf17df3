/*
 * One UCC (unique client code) link of a client: exchange, segment, CM/TM ids, consent and link status.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Has eight members: NCCID and NCONSENTFLAG are ints and the rest are strings. The consent
    /// flag is an int here, but UCCSC keeps its consent flag as the string CCONSENTFLAG, so moving
    /// a value between the two types needs a conversion.
    /// </summary>
    public class UCCClientInfoSC : ModelBase<UCCClientInfoSC>
    {
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private int _NCCID; public int NCCID { get { return _NCCID; } set { SetValue(ref _NCCID, value, nameof(NCCID)); } }
        private int _NCONSENTFLAG; public int NCONSENTFLAG { get { return _NCONSENTFLAG; } set { SetValue(ref _NCONSENTFLAG, value, nameof(NCONSENTFLAG)); } }
        private string _CLINKSTATUS; public string CLINKSTATUS { get { return _CLINKSTATUS; } set { SetValue(ref _CLINKSTATUS, value, nameof(CLINKSTATUS)); } }

        // Column names of the result set these members are read from.
        public const string CCMIDColumn = "CCMID";
        /// <summary>
        /// Each constant's text equals its property's name, so nameof(CTMID) would give the same
        /// string, but these literals do not follow a rename of the property. The other five
        /// members have no constant.
        /// </summary>
        public const string CTMIDColumn = "CTMID";
        public const string NCCIDColumn = "NCCID";
    }
}
