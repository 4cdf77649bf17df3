/*
 * One instruction type's status counts (pending at each verification step, response pending,
 * total, success, failure) on top of the common report filter
 * the DAL reads.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one instruction type's status counts as doubles. It derives from ReportBaseSC, so a
    /// single object carries both the common filter and these result counts. The setters go through
    /// SetValue, and no count is computed from another.
    /// </summary>
    public class InstructionStatusReportSC : ReportBaseSC
    {
        /// <summary>
        /// The counts are doubles and default to 0, so an unfilled count and a real zero look the
        /// same.
        /// </summary>
        private double _NVPending; public double NVPending { get { return _NVPending; } set { SetValue(ref _NVPending, value, nameof(NVPending)); } }
        private double _NRVPending; public double NRVPending { get { return _NRVPending; } set { SetValue(ref _NRVPending, value, nameof(NRVPending)); } }
        private double _NDVPending; public double NDVPending { get { return _NDVPending; } set { SetValue(ref _NDVPending, value, nameof(NDVPending)); } }
        private double _NPending; public double NPending { get { return _NPending; } set { SetValue(ref _NPending, value, nameof(NPending)); } }
        private double _NRESPending; public double NRESPending { get { return _NRESPending; } set { SetValue(ref _NRESPending, value, nameof(NRESPending)); } }
        /// <summary>
        /// NTotalIINST is not summed from the other counts here. For example, setting NSUCCESS to 7
        /// and NFAILURE to 2 leaves the total unchanged.
        /// </summary>
        private double _NTotalIINST; public double NTotalIINST { get { return _NTotalIINST; } set { SetValue(ref _NTotalIINST, value, nameof(NTotalIINST)); } }
        private string _CInstructionType; public string CInstructionType { get { return _CInstructionType; } set { SetValue(ref _CInstructionType, value, nameof(CInstructionType)); } }
        private double _NSUCCESS; public double NSUCCESS { get { return _NSUCCESS; } set { SetValue(ref _NSUCCESS, value, nameof(NSUCCESS)); } }
        private double _NFAILURE; public double NFAILURE { get { return _NFAILURE; } set { SetValue(ref _NFAILURE, value, nameof(NFAILURE)); } }
    }
}
