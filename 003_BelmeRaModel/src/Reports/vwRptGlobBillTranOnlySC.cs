/*
 * One charged transaction printed on a client's global bill.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries the client name and branch code besides transaction fields like those of
    /// vwRptGlobBillTranAllSC, but it types its rates and transaction date differently. Values
    /// cannot be copied between the two classes without conversion.
    /// </summary>
    public class vwRptGlobBillTranOnlySC : ModelBase<vwRptGlobBillTranOnlySC>
    {
        private string _cBranchCode; public string cBranchCode { get { return _cBranchCode; } set { SetValue(ref _cBranchCode, value, nameof(cBranchCode)); } }
        private string _cCdslDescription; public string cCdslDescription { get { return _cCdslDescription; } set { SetValue(ref _cCdslDescription, value, nameof(cCdslDescription)); } }
        private string _cClientBoId; public string cClientBoId { get { return _cClientBoId; } set { SetValue(ref _cClientBoId, value, nameof(cClientBoId)); } }
        private string _cClientName; public string cClientName { get { return _cClientName; } set { SetValue(ref _cClientName, value, nameof(cClientName)); } }
        private string _cDrCr; public string cDrCr { get { return _cDrCr; } set { SetValue(ref _cDrCr, value, nameof(cDrCr)); } }
        /// <summary>
        /// The transaction date is kept twice: as this string and as the DateTime dTransactiondate
        /// below. Nothing here keeps the two in step, so setting one leaves the other as it was.
        /// </summary>
        private string _cDTransactiondate; public string cDTransactiondate { get { return _cDTransactiondate; } set { SetValue(ref _cDTransactiondate, value, nameof(cDTransactiondate)); } }
        private string _cFeesDescription; public string cFeesDescription { get { return _cFeesDescription; } set { SetValue(ref _cFeesDescription, value, nameof(cFeesDescription)); } }
        private string _cIsincode; public string cIsincode { get { return _cIsincode; } set { SetValue(ref _cIsincode, value, nameof(cIsincode)); } }
        private string _cIsinShortname; public string cIsinShortname { get { return _cIsinShortname; } set { SetValue(ref _cIsinShortname, value, nameof(cIsinShortname)); } }
        private string _cTransactionbilled; public string cTransactionbilled { get { return _cTransactionbilled; } set { SetValue(ref _cTransactionbilled, value, nameof(cTransactionbilled)); } }
        /// <summary>
        /// Not nullable, so an unset transaction date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _dTransactiondate; public DateTime dTransactiondate { get { return _dTransactiondate; } set { SetValue(ref _dTransactiondate, value, nameof(dTransactiondate)); } }
        /// <summary>
        /// Mainflag is an int that reads 0 until set.
        /// </summary>
        private int _Mainflag; public int Mainflag { get { return _Mainflag; } set { SetValue(ref _Mainflag, value, nameof(Mainflag)); } }
        /// <summary>
        /// The bill number is a double, exact for whole numbers only up to 2^53, while the summary
        /// row keeps its bill number as the string cBillNumber.
        /// </summary>
        private double _nBillnumber; public double nBillnumber { get { return _nBillnumber; } set { SetValue(ref _nBillnumber, value, nameof(nBillnumber)); } }
        private double _nCdslRateApplicable; public double nCdslRateApplicable { get { return _nCdslRateApplicable; } set { SetValue(ref _nCdslRateApplicable, value, nameof(nCdslRateApplicable)); } }
        private int _nFeescode; public int nFeescode { get { return _nFeescode; } set { SetValue(ref _nFeescode, value, nameof(nFeescode)); } }
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
        /// <summary>
        /// Manual and applied rates are plain doubles here, so a missing rate reads 0 and cannot be
        /// told from a zero rate. A product such as nRateApplied * nQuantity then gives 0 (0 * 25 =
        /// 0) instead of null.
        /// </summary>
        private double _nManualRate; public double nManualRate { get { return _nManualRate; } set { SetValue(ref _nManualRate, value, nameof(nManualRate)); } }
        private double _nQuantity; public double nQuantity { get { return _nQuantity; } set { SetValue(ref _nQuantity, value, nameof(nQuantity)); } }
        private double _nRateApplied; public double nRateApplied { get { return _nRateApplied; } set { SetValue(ref _nRateApplied, value, nameof(nRateApplied)); } }
    }
}
