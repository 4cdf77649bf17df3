/*
 * The Networth report filter: its own options on top of the common report filter.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportNetworthParamSC : ReportBaseSC
    {
        private double _nallownetworth; public double nallownetworth { get { return _nallownetworth; } set { SetValue(ref _nallownetworth, value, nameof(nallownetworth)); } }
        private double _nCompanynetworth; public double nCompanynetworth { get { return _nCompanynetworth; } set { SetValue(ref _nCompanynetworth, value, nameof(nCompanynetworth)); } }
    }
}
