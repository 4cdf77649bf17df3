/*
 * One alert theme's summary for a quarter: alerts pending at the start, generated, closed,
 * reported and pending at the end, with the filter the DAL reads. Every value goes through SetValue.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.InspectionReports
{
    public class ReportAlertSummarySC : ReportBaseSC
    {
        private string _CALERTDESC; public string CALERTDESC { get { return _CALERTDESC; } set { SetValue(ref _CALERTDESC, value, nameof(CALERTDESC)); } }
        private double _NPENDINGBOQ; public double NPENDINGBOQ { get { return _NPENDINGBOQ; } set { SetValue(ref _NPENDINGBOQ, value, nameof(NPENDINGBOQ)); } }
        private double _NGENERATED; public double NGENERATED { get { return _NGENERATED; } set { SetValue(ref _NGENERATED, value, nameof(NGENERATED)); } }
        private double _NCLOSED; public double NCLOSED { get { return _NCLOSED; } set { SetValue(ref _NCLOSED, value, nameof(NCLOSED)); } }
        private double _NREPORTED; public double NREPORTED { get { return _NREPORTED; } set { SetValue(ref _NREPORTED, value, nameof(NREPORTED)); } }
        private double _NPENDINGEOQ; public double NPENDINGEOQ { get { return _NPENDINGEOQ; } set { SetValue(ref _NPENDINGEOQ, value, nameof(NPENDINGEOQ)); } }
        private int _NALERTNUMBER; public int NALERTNUMBER { get { return _NALERTNUMBER; } set { SetValue(ref _NALERTNUMBER, value, nameof(NALERTNUMBER)); } }
    }
}
