/*
 * One fees code of a firm offered on the client master.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Has the same code and description strings as FeesMainCodeSC, without the dates, and adds
    /// CSORTCODE and an int NFIRMNUMBER.
    /// </summary>
    public class FeesMasterSC : ModelBase<FeesMasterSC>
    {
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        /// <summary>
        /// CSORTCODE is a string, so ordering by it compares characters: "10" sorts before "9"
        /// unless the codes are padded to equal length.
        /// </summary>
        private string _CSORTCODE; public string CSORTCODE { get { return _CSORTCODE; } set { SetValue(ref _CSORTCODE, value, nameof(CSORTCODE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
