/*
 * One signature image row of an account: file name, status flags and row state, with the
 * revert status used by the modify screen.
 */

namespace BelmeRa.Model.Masters.ClientModify
{
    /// <summary>
    /// Has ten members. The two ints, NFIRMNUMBER and NSIGNATURENUMBER, read 0 until set, and the
    /// rest, flags and row state included, are strings.
    /// </summary>
    public class BOSignatureSC : ModelBase<BOSignatureSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        /// <summary>
        /// No member holds image data. Only CFILENAME refers to the image, so other code has to
        /// load it from that name.
        /// </summary>
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        /// <summary>
        /// COLDSTATUSFLAG and CSTATUSFLAG are two separate fields. Assigning one leaves the other
        /// untouched, and nothing here moves a value from one to the other, so a caller that needs
        /// both must set each itself.
        /// </summary>
        private string _COLDSTATUSFLAG; public string COLDSTATUSFLAG { get { return _COLDSTATUSFLAG; } set { SetValue(ref _COLDSTATUSFLAG, value, nameof(COLDSTATUSFLAG)); } }
        private string _CPSIGN; public string CPSIGN { get { return _CPSIGN; } set { SetValue(ref _CPSIGN, value, nameof(CPSIGN)); } }
        /// <summary>
        /// CROWSTATE is free text set by the caller. The class never changes it when other members
        /// are assigned.
        /// </summary>
        private string _CROWSTATE; public string CROWSTATE { get { return _CROWSTATE; } set { SetValue(ref _CROWSTATE, value, nameof(CROWSTATE)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NSIGNATURENUMBER; public int NSIGNATURENUMBER { get { return _NSIGNATURENUMBER; } set { SetValue(ref _NSIGNATURENUMBER, value, nameof(NSIGNATURENUMBER)); } }
        /// <summary>
        /// Kept per signature row, so each row carries its own revert status, independent of the
        /// status flags.
        /// </summary>
        private string _CBOSIGNATUREREVERTSTATUS; public string CBOSIGNATUREREVERTSTATUS { get { return _CBOSIGNATUREREVERTSTATUS; } set { SetValue(ref _CBOSIGNATUREREVERTSTATUS, value, nameof(CBOSIGNATUREREVERTSTATUS)); } }
    }
}
