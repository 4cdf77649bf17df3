/*
 * Filters of the slip book (cheque book) reports: the report base filters and whether destroyed slips count in the inventory balance.
 */
namespace BelmeRa.Model.Reports
{
    public class RCheqbookIssueInfoSC : ReportBaseSC
    {
        private string _CINCLUDEDISTROY; public string CINCLUDEDISTROY { get { return _CINCLUDEDISTROY; } set { SetValue(ref _CINCLUDEDISTROY, value, nameof(CINCLUDEDISTROY)); } }
    }
}
