/*
 * What an export to a spreadsheet file is for: the screen (ExcelOption), the firm, company name,
 * financial year and report name.
 */
namespace BelmeRa.Model
{
    public class ExcelOptionSC : ModelBase<ExcelOptionSC>
    {
        private WindowType _ExcelOption; public WindowType ExcelOption { get { return _ExcelOption; } set { SetValue(ref _ExcelOption, value, nameof(ExcelOption)); } }
        private int _FirmNumber; public int FirmNumber { get { return _FirmNumber; } set { SetValue(ref _FirmNumber, value, nameof(FirmNumber)); } }
        private string _CompanyName; public string CompanyName { get { return _CompanyName; } set { SetValue(ref _CompanyName, value, nameof(CompanyName)); } }
        private string _FinancialYear; public string FinancialYear { get { return _FinancialYear; } set { SetValue(ref _FinancialYear, value, nameof(FinancialYear)); } }
        private string _ReportName; public string ReportName { get { return _ReportName; } set { SetValue(ref _ReportName, value, nameof(ReportName)); } }
    }
}
