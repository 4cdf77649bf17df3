/*
 * The Demat Ageing report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportDematAgeingParamSC : ReportBaseSC
    {
        private string _cStatus; public string cStatus { get { return _cStatus; } set { SetValue(ref _cStatus, value, nameof(cStatus)); } }
        private int _nPendingdays; public int nPendingdays { get { return _nPendingdays; } set { SetValue(ref _nPendingdays, value, nameof(nPendingdays)); } }
        private string _cExcel; public string cExcel { get { return _cExcel; } set { SetValue(ref _cExcel, value, nameof(cExcel)); } }
        private string _cdrfno; public string cdrfno { get { return _cdrfno; } set { SetValue(ref _cdrfno, value, nameof(cdrfno)); } }
    }
}
