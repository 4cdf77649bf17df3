/*
 * One demat request number a demat letter can be printed for.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Four get/set properties, each setter passing its own field, the value and its nameof string
    /// to SetValue.
    /// </summary>
    public class RptDRNSingleSC : ModelBase<RptDRNSingleSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// NDEMATREQUESTNUMBER and NFIRMNUMBER are ints, so both read 0 until set.
        /// </summary>
        private int _NDEMATREQUESTNUMBER; public int NDEMATREQUESTNUMBER { get { return _NDEMATREQUESTNUMBER; } set { SetValue(ref _NDEMATREQUESTNUMBER, value, nameof(NDEMATREQUESTNUMBER)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
