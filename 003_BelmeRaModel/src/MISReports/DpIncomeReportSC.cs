/*
 * One line of the DP income report (type, value, counts, slips, bill amount, transactions) and
 * the filter the DAL reads. Every value goes through SetValue.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class DpIncomeReportSC : ReportBaseSC
    {
        private string _CTYPE; public string CTYPE { get { return _CTYPE; } set { SetValue(ref _CTYPE, value, nameof(CTYPE)); } }
        private double _NVAL; public double NVAL { get { return _NVAL; } set { SetValue(ref _NVAL, value, nameof(NVAL)); } }
        private double _NCOUNT; public double NCOUNT { get { return _NCOUNT; } set { SetValue(ref _NCOUNT, value, nameof(NCOUNT)); } }
        private double _NTOTALSLIP; public double NTOTALSLIP { get { return _NTOTALSLIP; } set { SetValue(ref _NTOTALSLIP, value, nameof(NTOTALSLIP)); } }
        private double _NBILLAMT; public double NBILLAMT { get { return _NBILLAMT; } set { SetValue(ref _NBILLAMT, value, nameof(NBILLAMT)); } }
        private double _ntransactions; public double ntransactions { get { return _ntransactions; } set { SetValue(ref _ntransactions, value, nameof(ntransactions)); } }
    }
}
