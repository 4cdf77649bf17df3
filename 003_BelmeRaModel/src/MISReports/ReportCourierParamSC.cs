/*
 * The Courier report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportCourierParamSC : ReportBaseSC
    {
        private string _cDrfnumberFrom; public string cDrfnumberFrom { get { return _cDrfnumberFrom; } set { SetValue(ref _cDrfnumberFrom, value, nameof(cDrfnumberFrom)); } }
        private string _cDrfnumberTo; public string cDrfnumberTo { get { return _cDrfnumberTo; } set { SetValue(ref _cDrfnumberTo, value, nameof(cDrfnumberTo)); } }
        private string _CDRFNO; public string CDRFNO { get { return _CDRFNO; } set { SetValue(ref _CDRFNO, value, nameof(CDRFNO)); } }
    }
}
