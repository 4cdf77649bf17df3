/*
 * The FIU alert parameters: days after which an account closure is flagged, and the substantial percentage.
 */
namespace BelmeRa.Model.InspectionReports
{
    public class DAYSPERIODSC : ModelBase<DAYSPERIODSC>
    {
        private double _NACCOUNTCLOSEDINDAYS; public double NACCOUNTCLOSEDINDAYS { get { return _NACCOUNTCLOSEDINDAYS; } set { SetValue(ref _NACCOUNTCLOSEDINDAYS, value, nameof(NACCOUNTCLOSEDINDAYS)); } }
        private double _NSUBSTANTIALPERCENT; public double NSUBSTANTIALPERCENT { get { return _NSUBSTANTIALPERCENT; } set { SetValue(ref _NSUBSTANTIALPERCENT, value, nameof(NSUBSTANTIALPERCENT)); } }
    }
}
