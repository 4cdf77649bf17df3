/*
 * Filter of the stamp duty register and the client bill fees report: on top of the report base
 * (firm, dates, financial year, branch login, user), the branch, the instruction option, the entry
 * mode and whether pending quantities are shown.
 */

namespace BelmeRa.Model.Reports.Main_Reports
{
    public class ReportStampDutyRegisterSCParamSC : ReportBaseSC
    {
        private string _BRANCHCODE; public string BRANCHCODE { get { return _BRANCHCODE; } set { SetValue(ref _BRANCHCODE, value, nameof(BRANCHCODE)); } }
        private int _NINSTOPTION; public int NINSTOPTION { get { return _NINSTOPTION; } set { SetValue(ref _NINSTOPTION, value, nameof(NINSTOPTION)); } }
        private int _NENTRYMODE; public int NENTRYMODE { get { return _NENTRYMODE; } set { SetValue(ref _NENTRYMODE, value, nameof(NENTRYMODE)); } }
        private bool _ISPENDINGQTY; public bool ISPENDINGQTY { get { return _ISPENDINGQTY; } set { SetValue(ref _ISPENDINGQTY, value, nameof(ISPENDINGQTY)); } }
    }
}
