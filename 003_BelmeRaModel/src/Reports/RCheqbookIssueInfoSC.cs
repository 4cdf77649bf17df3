/*
 * Filters of the slip book (cheque book) reports; the report base filters are all they need.
 */
namespace BelmeRa.Model.Reports
{
    public class RCheqbookIssueInfoSC : ReportBaseSC
    {
    }
}
