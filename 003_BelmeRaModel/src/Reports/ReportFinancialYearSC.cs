/*
 * One financial year a client financial statement can be set up for.
 */

namespace BelmeRa.Model.Reports
{
    public class ReportFinancialYearSC : ModelBase<ReportFinancialYearSC>
    {
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
    }
}
