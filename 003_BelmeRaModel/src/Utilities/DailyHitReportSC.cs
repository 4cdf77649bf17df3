/*
 * One line of the daily hit report: menu, operator, time, hits and counts. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// The text properties describe one access, and NTIMES, NHITS and NTOTALCOUNT carry its counts.
    /// Each value is set on its own through SetValue.
    /// </summary>
    public class DailyHitReportSC : ModelBase<DailyHitReportSC>
    {
        private string _CMENUNAME; public string CMENUNAME { get { return _CMENUNAME; } set { SetValue(ref _CMENUNAME, value, nameof(CMENUNAME)); } }
        private string _CFIREDFROM; public string CFIREDFROM { get { return _CFIREDFROM; } set { SetValue(ref _CFIREDFROM, value, nameof(CFIREDFROM)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        /// <summary>
        /// CTIMEACCESSED, like CHOURS, is a string rather than a DateTime or TimeSpan, so it keeps
        /// whatever format the source supplies and sorts as text.
        /// </summary>
        private string _CTIMEACCESSED; public string CTIMEACCESSED { get { return _CTIMEACCESSED; } set { SetValue(ref _CTIMEACCESSED, value, nameof(CTIMEACCESSED)); } }
        private string _CACCESSEDFROM; public string CACCESSEDFROM { get { return _CACCESSEDFROM; } set { SetValue(ref _CACCESSEDFROM, value, nameof(CACCESSEDFROM)); } }
        private string _CLOGINCOMPUTER; public string CLOGINCOMPUTER { get { return _CLOGINCOMPUTER; } set { SetValue(ref _CLOGINCOMPUTER, value, nameof(CLOGINCOMPUTER)); } }
        private string _COPTIONACCESSED; public string COPTIONACCESSED { get { return _COPTIONACCESSED; } set { SetValue(ref _COPTIONACCESSED, value, nameof(COPTIONACCESSED)); } }
        /// <summary>
        /// NTIMES, NHITS and NTOTALCOUNT are ints that default to 0. NTOTALCOUNT is not derived
        /// from the other two in this class, so a line with NHITS 5 can still report NTOTALCOUNT 0
        /// if it is never set.
        /// </summary>
        private int _NTIMES; public int NTIMES { get { return _NTIMES; } set { SetValue(ref _NTIMES, value, nameof(NTIMES)); } }
        private int _NHITS; public int NHITS { get { return _NHITS; } set { SetValue(ref _NHITS, value, nameof(NHITS)); } }
        /// <summary>
        /// CHOURS is held as text and is not computed from CTIMEACCESSED here.
        /// </summary>
        private string _CHOURS; public string CHOURS { get { return _CHOURS; } set { SetValue(ref _CHOURS, value, nameof(CHOURS)); } }
        private int _NTOTALCOUNT; public int NTOTALCOUNT { get { return _NTOTALCOUNT; } set { SetValue(ref _NTOTALCOUNT, value, nameof(NTOTALCOUNT)); } }
    }
}
