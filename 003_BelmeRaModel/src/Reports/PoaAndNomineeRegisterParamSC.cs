/*
 * Filters of the POA and nominee registers: whether the account opening date is used and whether clients without a nominee are included.
 */
namespace BelmeRa.Model.Reports
{
    public class PoaAndNomineeRegisterParamSC : ReportBaseSC
    {
        private bool _IsACOpenDate; public bool IsACOpenDate { get { return _IsACOpenDate; } set { SetValue(ref _IsACOpenDate, value, nameof(IsACOpenDate)); } }
        private string _CINCLUDENONOMINEE; public string CINCLUDENONOMINEE { get { return _CINCLUDENONOMINEE; } set { SetValue(ref _CINCLUDENONOMINEE, value, nameof(CINCLUDENONOMINEE)); } }
    }
}
