/*
 * Filters of the income value transaction inspection report: the report base filters plus the transaction value limit.
 */
namespace BelmeRa.Model.Reports.InspectionReports
{
    public class IncomeValueTransactionSC : ReportBaseSC
    {
        private double _nTransactionValue; public double nTransactionValue { get { return _nTransactionValue; } set { SetValue(ref _nTransactionValue, value, nameof(nTransactionValue)); } }
    }
}
