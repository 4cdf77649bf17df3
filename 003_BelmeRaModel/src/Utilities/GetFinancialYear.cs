/*
 * A financial year offered for the opening balance export. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    public class GetFinancialYear : ModelBase<GetFinancialYear>
    {
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
    }
}
