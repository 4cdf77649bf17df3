/*
 * One branch on the branch master report.
 */

namespace BelmeRa.Model.Reports
{
    public class ReportBranchMasterSC : ModelBase<ReportBranchMasterSC>
    {
        /// <summary>
        /// The address is one string, CBRANCHADDRESS1; no further address lines are declared in
        /// this class.
        /// </summary>
        private string _CBRANCHADDRESS1; public string CBRANCHADDRESS1 { get { return _CBRANCHADDRESS1; } set { SetValue(ref _CBRANCHADDRESS1, value, nameof(CBRANCHADDRESS1)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// An int, so a branch row with no firm number set reads 0.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
