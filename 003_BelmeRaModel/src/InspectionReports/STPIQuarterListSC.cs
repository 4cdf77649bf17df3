/*
 * One quarter the STPI quarterly report can be run for.
 */
namespace BelmeRa.Model.InspectionReports
{
    public class STPIQuarterListSC : ModelBase<STPIQuarterListSC>
    {
        private string _NQTR; public string NQTR { get { return _NQTR; } set { SetValue(ref _NQTR, value, nameof(NQTR)); } }
        private string _CQTRDESC; public string CQTRDESC { get { return _CQTRDESC; } set { SetValue(ref _CQTRDESC, value, nameof(CQTRDESC)); } }
    }
}
