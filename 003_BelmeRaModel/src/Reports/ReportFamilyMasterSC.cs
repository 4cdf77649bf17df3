/*
 * One family on the family master report.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Six properties in the ModelBase SetValue pattern: the five strings start null and
    /// NFIRMNUMBER starts at 0.
    /// </summary>
    public class ReportFamilyMasterSC : ModelBase<ReportFamilyMasterSC>
    {
        /// <summary>
        /// Branch code and branch name are two independent strings. Nothing here looks one up from
        /// the other or checks that they match.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYADDRESS1; public string CFAMILYADDRESS1 { get { return _CFAMILYADDRESS1; } set { SetValue(ref _CFAMILYADDRESS1, value, nameof(CFAMILYADDRESS1)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        /// <summary>
        /// An int, so an unset firm number reads 0 rather than null.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
