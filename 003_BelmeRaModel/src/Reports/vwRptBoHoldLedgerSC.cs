/*
 * One ledger line printed with a client's holding statement.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one ledger balance line printed alongside a holding statement. It shares cClientPOA
    /// and nFirmnumber, by name and type, with vwRptClHoldingReportSC.
    /// </summary>
    public class vwRptBoHoldLedgerSC : ModelBase<vwRptBoHoldLedgerSC>
    {
        private string _cAccountcode; public string cAccountcode { get { return _cAccountcode; } set { SetValue(ref _cAccountcode, value, nameof(cAccountcode)); } }
        private string _cClientPOA; public string cClientPOA { get { return _cClientPOA; } set { SetValue(ref _cClientPOA, value, nameof(cClientPOA)); } }
        /// <summary>
        /// A non-nullable double, so an unset balance reads as 0 and cannot be told apart from a
        /// real zero.
        /// </summary>
        private double _nBal; public double nBal { get { return _nBal; } set { SetValue(ref _nBal, value, nameof(nBal)); } }
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
    }
}
