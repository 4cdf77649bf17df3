/*
 * One line of the risk assessment template (client counts, EASI counts and percentage) on top of the
 * common report filter the DAL reads.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.InspectionReports
{
    public class RiskAssesmentTemplateSC : ReportBaseSC
    {
        private double _NCLCOUNT; public double NCLCOUNT { get { return _NCLCOUNT; } set { SetValue(ref _NCLCOUNT, value, nameof(NCLCOUNT)); } }
        private double _NCOUNT; public double NCOUNT { get { return _NCOUNT; } set { SetValue(ref _NCOUNT, value, nameof(NCOUNT)); } }
        private double _NEASICOUNT; public double NEASICOUNT { get { return _NEASICOUNT; } set { SetValue(ref _NEASICOUNT, value, nameof(NEASICOUNT)); } }
        private double _NEASIPERCENTAGE; public double NEASIPERCENTAGE { get { return _NEASIPERCENTAGE; } set { SetValue(ref _NEASIPERCENTAGE, value, nameof(NEASIPERCENTAGE)); } }
    }
}
