/*
 * The front-office holding/transaction export filter: option and holding date, on top of the
 * common report filter.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.Export
{
    public class TempExportMilesTransSC : ReportBaseSC
    {
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
    }
}
