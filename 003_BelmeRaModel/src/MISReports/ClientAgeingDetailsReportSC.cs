/*
 * One row of a report as ClientAgeingDetailsReportBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// One ledger amount and six age buckets, all doubles. The class does not add the buckets up,
    /// so it never checks that they sum to NLEDGERAMOUNT.
    /// </summary>
    public class ClientAgeingDetailsReportSC : ModelBase<ClientAgeingDetailsReportSC>
    {
        /// <summary>
        /// This row has an account code where most other rows in these files carry CCLIENTBOID.
        /// </summary>
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private double _NLEDGERAMOUNT; public double NLEDGERAMOUNT { get { return _NLEDGERAMOUNT; } set { SetValue(ref _NLEDGERAMOUNT, value, nameof(NLEDGERAMOUNT)); } }
        /// <summary>
        /// Going by their names, the buckets run in this order: under 3 months, 3 to 6 months, 6
        /// months to 1 year, 1 to 2 years, 2 to 3 years, over 3 years. Which bucket holds an exact
        /// boundary, such as 3 months, is decided by whoever fills the row.
        /// </summary>
        private double _LessThen3Months; public double LessThen3Months { get { return _LessThen3Months; } set { SetValue(ref _LessThen3Months, value, nameof(LessThen3Months)); } }
        private double _Between3and6Months; public double Between3and6Months { get { return _Between3and6Months; } set { SetValue(ref _Between3and6Months, value, nameof(Between3and6Months)); } }
        private double _Between6monthsand1Year; public double Between6monthsand1Year { get { return _Between6monthsand1Year; } set { SetValue(ref _Between6monthsand1Year, value, nameof(Between6monthsand1Year)); } }
        private double _Between1and2Year; public double Between1and2Year { get { return _Between1and2Year; } set { SetValue(ref _Between1and2Year, value, nameof(Between1and2Year)); } }
        private double _Between2and3Years; public double Between2and3Years { get { return _Between2and3Years; } set { SetValue(ref _Between2and3Years, value, nameof(Between2and3Years)); } }
        /// <summary>
        /// MoreThen3Years closes the range; any bucket left unfilled reads 0.
        /// </summary>
        private double _MoreThen3Years; public double MoreThen3Years { get { return _MoreThen3Years; } set { SetValue(ref _MoreThen3Years, value, nameof(MoreThen3Years)); } }
    }
}
