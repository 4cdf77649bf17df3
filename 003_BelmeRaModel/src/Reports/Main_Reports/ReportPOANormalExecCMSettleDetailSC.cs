/*
 * One exchange, settlement type and CM id pair offered by the POA instruction list.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Each of exchange, settlement type and CCMID has a second field beside it (CEXCHANGEID2,
    /// CSETTLEMENTTYPE2, CCMID2). All six are independent strings, and nothing here keeps a field
    /// equal to its partner or derives one from the other.
    /// </summary>
    public class ReportPOANormalExecCMSettleDetailSC : ModelBase<ReportPOANormalExecCMSettleDetailSC>
    {
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CEXCHANGEID2; public string CEXCHANGEID2 { get { return _CEXCHANGEID2; } set { SetValue(ref _CEXCHANGEID2, value, nameof(CEXCHANGEID2)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private string _CSETTLEMENTTYPE2; public string CSETTLEMENTTYPE2 { get { return _CSETTLEMENTTYPE2; } set { SetValue(ref _CSETTLEMENTTYPE2, value, nameof(CSETTLEMENTTYPE2)); } }
        /// <summary>
        /// Null until set; no default text is supplied for any of these fields.
        /// </summary>
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CCMID2; public string CCMID2 { get { return _CCMID2; } set { SetValue(ref _CCMID2, value, nameof(CCMID2)); } }
    }
}
