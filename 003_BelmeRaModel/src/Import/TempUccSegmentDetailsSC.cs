/*
 * One UCC segment link of an imported UCC file: BO, UCC, exchange, segment, CM and TM, consent, link status.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// A UCC segment row on ImportBaseSC. Its property names match the column constants of
    /// TempUccSegmentDetailsTable, except CRECORDSTATUS, which that table lists but this class has
    /// no property for.
    /// </summary>
    public class TempUccSegmentDetailsSC : ImportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        /// <summary>
        /// The consent flag is an int, so an unassigned flag reads 0.
        /// </summary>
        private int _NCONSENTFLAG; public int NCONSENTFLAG { get { return _NCONSENTFLAG; } set { SetValue(ref _NCONSENTFLAG, value, nameof(NCONSENTFLAG)); } }
        private string _CLINKSTATUS; public string CLINKSTATUS { get { return _CLINKSTATUS; } set { SetValue(ref _CLINKSTATUS, value, nameof(CLINKSTATUS)); } }
        /// <summary>
        /// CSTATUS is a separate string from CLINKSTATUS. Each has its own backing field, and
        /// setting one leaves the other as it was.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
