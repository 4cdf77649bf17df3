/*
 * Filter of the GST tax payable report: the report base (firm, DP, dates, financial year, branch
 * login, user) and whether zero bills are included.
 */

namespace BelmeRa.Model.Reports.Main_Reports
{
    public class GSTTaxPayableParamSC : ReportBaseSC
    {
        private bool _IsZeroBill; public bool IsZeroBill { get { return _IsZeroBill; } set { SetValue(ref _IsZeroBill, value, nameof(IsZeroBill)); } }
    }
}
