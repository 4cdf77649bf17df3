/*
 * One alert theme of the lookup: number, description, check frequency and number of
 * transactions. Every value goes through SetValue.
 */

namespace BelmeRa.Model.InspectionReports
{
    public class ReportAlertThemeSC : ModelBase<ReportAlertThemeSC>
    {
        private string _CALERTDESC; public string CALERTDESC { get { return _CALERTDESC; } set { SetValue(ref _CALERTDESC, value, nameof(CALERTDESC)); } }
        private double _NALERTNUMBER; public double NALERTNUMBER { get { return _NALERTNUMBER; } set { SetValue(ref _NALERTNUMBER, value, nameof(NALERTNUMBER)); } }
        private double _NCHKFREQUENCY; public double NCHKFREQUENCY { get { return _NCHKFREQUENCY; } set { SetValue(ref _NCHKFREQUENCY, value, nameof(NCHKFREQUENCY)); } }
        private double _NNOOFTRANSACTIONS; public double NNOOFTRANSACTIONS { get { return _NNOOFTRANSACTIONS; } set { SetValue(ref _NNOOFTRANSACTIONS, value, nameof(NNOOFTRANSACTIONS)); } }
    }
}
