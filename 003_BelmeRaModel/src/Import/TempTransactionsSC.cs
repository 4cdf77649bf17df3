/*
 * One transaction line of an imported CDSL transaction or response file, with its import status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// A transaction row on ImportBaseSC. Every write is forwarded to SetValue with the property
    /// name from nameof.
    /// </summary>
    public class TempTransactionsSC : ImportBaseSC
    {
        /// <summary>
        /// The CDSL transaction number is a long, wider than int.
        /// </summary>
        private long _NCDSLTRANSACTIONNO; public long NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        /// <summary>
        /// NQUANTITY is a long here, so it holds whole units only. UnmatchCompareBillSC keeps its
        /// quantities as double, and moving a value from there to here needs an explicit cast that
        /// drops any fraction.
        /// </summary>
        private long _NQUANTITY; public long NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
