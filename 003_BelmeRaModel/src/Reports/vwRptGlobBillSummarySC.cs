/*
 * One summary line printed on a client's global bill.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Unlike the ledger and transaction rows, this row holds the bill date as a DateTime while the
    /// period bounds stay strings.
    /// </summary>
    public class vwRptGlobBillSummarySC : ModelBase<vwRptGlobBillSummarySC>
    {
        /// <summary>
        /// The bill number is a string here but a double (nBillnumber) in vwRptGlobBillTranAllSC
        /// and vwRptGlobBillTranOnlySC, so matching the two needs a conversion.
        /// </summary>
        private string _cBillNumber; public string cBillNumber { get { return _cBillNumber; } set { SetValue(ref _cBillNumber, value, nameof(cBillNumber)); } }
        private string _cClientBoId; public string cClientBoId { get { return _cClientBoId; } set { SetValue(ref _cClientBoId, value, nameof(cClientBoId)); } }
        private string _cDEndTransactionDate; public string cDEndTransactionDate { get { return _cDEndTransactionDate; } set { SetValue(ref _cDEndTransactionDate, value, nameof(cDEndTransactionDate)); } }
        private string _cDStartTransactionDate; public string cDStartTransactionDate { get { return _cDStartTransactionDate; } set { SetValue(ref _cDStartTransactionDate, value, nameof(cDStartTransactionDate)); } }
        /// <summary>
        /// Not nullable, so an unset bill date reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _dBillDate; public DateTime dBillDate { get { return _dBillDate; } set { SetValue(ref _dBillDate, value, nameof(dBillDate)); } }
        /// <summary>
        /// Nullable, so a bill without an amount stays null, and any lifted arithmetic with it also
        /// gives null.
        /// </summary>
        private double? _nBillAmount; public double? nBillAmount { get { return _nBillAmount; } set { SetValue(ref _nBillAmount, value, nameof(nBillAmount)); } }
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
    }
}
