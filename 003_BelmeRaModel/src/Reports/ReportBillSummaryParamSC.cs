/*
 * What the bill summary reports are asked for: firm, clients, period, bill and fee code.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Derives from ReportBaseSC rather than straight from ModelBase, so these properties sit on
    /// top of whatever that base class declares, and SetValue has to be reachable through it.
    /// </summary>
    public class ReportBillSummaryParamSC : ReportBaseSC
    {
        /// <summary>
        /// Nullable, so a request can leave the bill date out as null. DHOLDINGDATE below is not
        /// nullable and holds DateTime.MinValue if it is never set.
        /// </summary>
        private DateTime? _DBILLDATE; public DateTime? DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); } }
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        private string _CFEESFLAG; public string CFEESFLAG { get { return _CFEESFLAG; } set { SetValue(ref _CFEESFLAG, value, nameof(CFEESFLAG)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// An int kept apart from the string CFEESMAINCODE; setting one does not change the other.
        /// </summary>
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
    }
}
