/*
 * Filter of the POA, nominee and UCC registers: on top of the report base (firm, dates, client
 * range by code, name or UDS list, sort order), which holder is listed (ISFirst), the CM id,
 * whether the dates are account-opening dates and whether clients without a nominee are included.
 */

namespace BelmeRa.Model.Reports
{
    public class PoaAndNomineeRegisterParamSC : ReportBaseSC
    {
        private string _ISFirst; public string ISFirst { get { return _ISFirst; } set { SetValue(ref _ISFirst, value, nameof(ISFirst)); } }
        private string _CMID; public string CMID { get { return _CMID; } set { SetValue(ref _CMID, value, nameof(CMID)); } }
        private bool _IsACOpenDate; public bool IsACOpenDate { get { return _IsACOpenDate; } set { SetValue(ref _IsACOpenDate, value, nameof(IsACOpenDate)); } }
        private string _CINCLUDENONOMINEE; public string CINCLUDENONOMINEE { get { return _CINCLUDENONOMINEE; } set { SetValue(ref _CINCLUDENONOMINEE, value, nameof(CINCLUDENONOMINEE)); } }
    }
}
