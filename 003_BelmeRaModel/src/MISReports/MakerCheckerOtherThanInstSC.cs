/*
 * The maker-checker report filter for entries other than instructions: transaction type, firm
 * and period. Every value goes through SetValue.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class MakerCheckerOtherThanInstSC : ReportBaseSC
    {
        private int _NTRANSTYPE; public int NTRANSTYPE { get { return _NTRANSTYPE; } set { SetValue(ref _NTRANSTYPE, value, nameof(NTRANSTYPE)); } }
    }
}
