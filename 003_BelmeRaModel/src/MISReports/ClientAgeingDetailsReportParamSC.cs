/*
 * The Client Ageing Details Report report filter: its own options on top of the common report filter.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ClientAgeingDetailsReportParamSC : ReportBaseSC
    {
        private DateTime _UPTODATE; public DateTime UPTODATE { get { return _UPTODATE; } set { SetValue(ref _UPTODATE, value, nameof(UPTODATE)); } }
        private string _DEBITCREDITOPTION; public string DEBITCREDITOPTION { get { return _DEBITCREDITOPTION; } set { SetValue(ref _DEBITCREDITOPTION, value, nameof(DEBITCREDITOPTION)); } }
    }
}
