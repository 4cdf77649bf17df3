/*
 * One unique client code link of an account to an exchange and clearing member, with the
 * revert status used by the modify screen.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// All eleven members are strings, including CCONSENTFLAG and CROWFLAG. The flags therefore
    /// hold whatever text the caller sets and are not limited to two states.
    /// </summary>
    public class UCCSC : ModelBase<UCCSC>
    {
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CCONSENTFLAG; public string CCONSENTFLAG { get { return _CCONSENTFLAG; } set { SetValue(ref _CCONSENTFLAG, value, nameof(CCONSENTFLAG)); } }
        /// <summary>
        /// This member is spelled CEXCHANGEDID here and in UCCPARAMSC, but CEXCHANGEID in
        /// UCCClientInfoSC and UCCCEXCH. Copying between these types by matching names misses this
        /// value.
        /// </summary>
        private string _CEXCHANGEDID; public string CEXCHANGEDID { get { return _CEXCHANGEDID; } set { SetValue(ref _CEXCHANGEDID, value, nameof(CEXCHANGEDID)); } }
        /// <summary>
        /// The short code and the exchange member are independent. Setting one neither looks up nor
        /// changes the other.
        /// </summary>
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        private string _CMAINSTATUS; public string CMAINSTATUS { get { return _CMAINSTATUS; } set { SetValue(ref _CMAINSTATUS, value, nameof(CMAINSTATUS)); } }
        private string _CROWFLAG; public string CROWFLAG { get { return _CROWFLAG; } set { SetValue(ref _CROWFLAG, value, nameof(CROWFLAG)); } }
        /// <summary>
        /// The segment code and description are also stored apart, so the description can disagree
        /// with the code if only one is assigned.
        /// </summary>
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CSEGMENTDESC; public string CSEGMENTDESC { get { return _CSEGMENTDESC; } set { SetValue(ref _CSEGMENTDESC, value, nameof(CSEGMENTDESC)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        /// <summary>
        /// The revert status is the only mixed-case name in the class, and nameof passes it to
        /// SetValue with that casing.
        /// </summary>
        private string _CUCCRevertStatus; public string CUCCRevertStatus { get { return _CUCCRevertStatus; } set { SetValue(ref _CUCCRevertStatus, value, nameof(CUCCRevertStatus)); } }
    }
}
