/*
 * The instruction verification save request: firm, file type, option, file name, checkers and the
 * menu index.
 */
namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Eight SetValue-backed properties. Unlike the other classes here, the firm and file type
    /// numbers are decimal and the menu index is short.
    /// </summary>
    public class SaveInstVerifyParamSC : ModelBase<SaveInstVerifyParamSC>
    {
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CDORMANTCHECKER; public string CDORMANTCHECKER { get { return _CDORMANTCHECKER; } set { SetValue(ref _CDORMANTCHECKER, value, nameof(CDORMANTCHECKER)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CRECHECKER; public string CRECHECKER { get { return _CRECHECKER; } set { SetValue(ref _CRECHECKER, value, nameof(CRECHECKER)); } }
        /// <summary>
        /// NFILETYPE and NFIRMNUMBER are decimal, so int values from ScanInstructionParam or
        /// SlipReconciliationSC convert implicitly into them. Going back to int needs an explicit
        /// cast that drops any fraction, e.g. 3.7m becomes 3.
        /// </summary>
        private decimal _NFILETYPE; public decimal NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private decimal _NFIRMNUMBER; public decimal NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NMENUINDEX is a short, with range -32,768 to 32,767, so assigning an int to it requires
        /// an explicit cast.
        /// </summary>
        private short _NMENUINDEX; public short NMENUINDEX { get { return _NMENUINDEX; } set { SetValue(ref _NMENUINDEX, value, nameof(NMENUINDEX)); } }
    }
}
