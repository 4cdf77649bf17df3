/*
 * One transaction type of the alert lookups.
 */
namespace BelmeRa.Model.InspectionReports
{
    /// <summary>
    /// A lookup row on ModelBase&lt;ReportAlertTransactionSC&gt;, with each setter going through
    /// SetValue.
    /// </summary>
    public class ReportAlertTransactionSC : ModelBase<ReportAlertTransactionSC>
    {
        private string _CTRANSACTIONDESC; public string CTRANSACTIONDESC { get { return _CTRANSACTIONDESC; } set { SetValue(ref _CTRANSACTIONDESC, value, nameof(CTRANSACTIONDESC)); } }
        /// <summary>
        /// The transaction type is a double and reads 0 until assigned.
        /// </summary>
        private double _NTRANSACTIONTYPE; public double NTRANSACTIONTYPE { get { return _NTRANSACTIONTYPE; } set { SetValue(ref _NTRANSACTIONTYPE, value, nameof(NTRANSACTIONTYPE)); } }
    }
}
