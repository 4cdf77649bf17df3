/*
 * One general account on the general master report.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Seven properties in the ModelBase SetValue pattern: the strings are null and NFIRMNUMBER is
    /// 0 until set.
    /// </summary>
    public class ReportGeneralMasterSC : ModelBase<ReportGeneralMasterSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// CGROUPCODE and CGROUPTYPE are separate strings. Nothing here checks that a type fits its
        /// code or that either one is filled.
        /// </summary>
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CGROUPTYPE; public string CGROUPTYPE { get { return _CGROUPTYPE; } set { SetValue(ref _CGROUPTYPE, value, nameof(CGROUPTYPE)); } }
        /// <summary>
        /// An int, so an unset firm number reads 0.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
