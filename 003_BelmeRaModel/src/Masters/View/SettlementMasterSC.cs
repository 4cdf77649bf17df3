/*
 * One settlement of the settlement information view: clearing house, exchange, settlement id and type,
 * its dates as dd/MM/yyyy text and the auction settlement.
 */
namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Its properties are plain SetValue wrappers with no validation attributes and no
    /// GetPropertyError override, so the IDataErrorInfo indexer returns empty text for each one and
    /// Error stays empty.
    /// </summary>
    public class SettlementMasterSC : ModelBase<SettlementMasterSC>
    {
        /// <summary>
        /// An int starts at 0, so setting 0 on a new instance equals the stored value and raises no
        /// PropertyChanged.
        /// </summary>
        private int _NCLHSID; public int NCLHSID { get { return _NCLHSID; } set { SetValue(ref _NCLHSID, value, nameof(NCLHSID)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CSETTLEMENTID; public string CSETTLEMENTID { get { return _CSETTLEMENTID; } set { SetValue(ref _CSETTLEMENTID, value, nameof(CSETTLEMENTID)); } }
        private int _NSETTLEMENTTYPE; public int NSETTLEMENTTYPE { get { return _NSETTLEMENTTYPE; } set { SetValue(ref _NSETTLEMENTTYPE, value, nameof(NSETTLEMENTTYPE)); } }
        /// <summary>
        /// The dates here are strings, and SetValue compares them as text, so two spellings of the
        /// same day count as a change and raise PropertyChanged; no ordering or range check
        /// applies.
        /// </summary>
        private string _CSTART; public string CSTART { get { return _CSTART; } set { SetValue(ref _CSTART, value, nameof(CSTART)); } }
        private string _CEARMARK; public string CEARMARK { get { return _CEARMARK; } set { SetValue(ref _CEARMARK, value, nameof(CEARMARK)); } }
        private string _CSETTLEMENT; public string CSETTLEMENT { get { return _CSETTLEMENT; } set { SetValue(ref _CSETTLEMENT, value, nameof(CSETTLEMENT)); } }
        private string _CSTARTTRADE; public string CSTARTTRADE { get { return _CSTARTTRADE; } set { SetValue(ref _CSTARTTRADE, value, nameof(CSTARTTRADE)); } }
        private string _CENDTRADE; public string CENDTRADE { get { return _CENDTRADE; } set { SetValue(ref _CENDTRADE, value, nameof(CENDTRADE)); } }
        /// <summary>
        /// The count is stored as given; nothing here derives it or checks it against the size of
        /// any list.
        /// </summary>
        private int _NRECORDCOUNT; public int NRECORDCOUNT { get { return _NRECORDCOUNT; } set { SetValue(ref _NRECORDCOUNT, value, nameof(NRECORDCOUNT)); } }
        private string _CSETTID; public string CSETTID { get { return _CSETTID; } set { SetValue(ref _CSETTID, value, nameof(CSETTID)); } }
    }
}
