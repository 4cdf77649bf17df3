/*
 * The client password generation run: which password rules apply (lower, upper, numeric,
 * DP internal, PAN, client), whether InstaBO clients are included, on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.AddOnUtility
{
    public class ClientPasswordGenerationSC : ReportBaseSC
    {
        private string _CIncludeinstabo; public string CIncludeinstabo { get { return _CIncludeinstabo; } set { SetValue(ref _CIncludeinstabo, value, nameof(CIncludeinstabo)); } }
        private string _CCLIENTPASS; public string CCLIENTPASS { get { return _CCLIENTPASS; } set { SetValue(ref _CCLIENTPASS, value, nameof(CCLIENTPASS)); } }
        private string _CDPINERTPASS; public string CDPINERTPASS { get { return _CDPINERTPASS; } set { SetValue(ref _CDPINERTPASS, value, nameof(CDPINERTPASS)); } }
        private string _CLOWERPASS; public string CLOWERPASS { get { return _CLOWERPASS; } set { SetValue(ref _CLOWERPASS, value, nameof(CLOWERPASS)); } }
        private string _CNUMERICPASS; public string CNUMERICPASS { get { return _CNUMERICPASS; } set { SetValue(ref _CNUMERICPASS, value, nameof(CNUMERICPASS)); } }
        private string _CUPPERPASS; public string CUPPERPASS { get { return _CUPPERPASS; } set { SetValue(ref _CUPPERPASS, value, nameof(CUPPERPASS)); } }
        private string _CPAN; public string CPAN { get { return _CPAN; } set { SetValue(ref _CPAN, value, nameof(CPAN)); } }
    }
}
