/*
 * One row of a report as ReportImpExpBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    public class ReportImpExpZoomSC : ModelBase<ReportImpExpZoomSC>
    {
        private DateTime _DIMPEXPDATE; public DateTime DIMPEXPDATE { get { return _DIMPEXPDATE; } set { SetValue(ref _DIMPEXPDATE, value, nameof(DIMPEXPDATE)); } }
        private string _CUSERNAME; public string CUSERNAME { get { return _CUSERNAME; } set { SetValue(ref _CUSERNAME, value, nameof(CUSERNAME)); } }
        private string _CERRORLOG; public string CERRORLOG { get { return _CERRORLOG; } set { SetValue(ref _CERRORLOG, value, nameof(CERRORLOG)); } }
    }
}
