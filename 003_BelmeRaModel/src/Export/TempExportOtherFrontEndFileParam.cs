/*
 * The other front-end file export filter: window type, option, holding date and valuation, on
 * top of the common report filter.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.Export
{
    public class TempExportOtherFrontEndFileParam : ReportBaseSC
    {
        private WindowType _CurrWindowType; public WindowType CurrWindowType { get { return _CurrWindowType; } set { SetValue(ref _CurrWindowType, value, nameof(CurrWindowType)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
        private int _NEVALUATION; public int NEVALUATION { get { return _NEVALUATION; } set { SetValue(ref _NEVALUATION, value, nameof(NEVALUATION)); } }
    }
}
