/*
 * The outcome of bill generation for one client: period, client, bill number, old and new amounts,
 * their difference, a remark and the status; as a status choice of the reports, a DP status code and
 * its description.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// One type carries two row shapes: a bill outcome and a report status choice. If a filler sets
    /// only the properties of one shape, the rest keep their language defaults: null for the
    /// strings and 0 for the doubles. Setters go through SetValue with a name from nameof, so
    /// renaming a property also changes the name that SetValue receives.
    /// </summary>
    public class ClientStatusSC : ModelBase<ClientStatusSC>
    {
        /// <summary>
        /// The bill number is text here, unlike the double in ClientAndBillListSC, so leading zeros
        /// or other characters pass through as given.
        /// </summary>
        private string _CBILLNUMBER; public string CBILLNUMBER { get { return _CBILLNUMBER; } set { SetValue(ref _CBILLNUMBER, value, nameof(CBILLNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The period bounds are plain strings. Nothing here parses them, checks their format or
        /// checks that CFROMDATE does not fall after CTODATE.
        /// </summary>
        private string _CFROMDATE; public string CFROMDATE { get { return _CFROMDATE; } set { SetValue(ref _CFROMDATE, value, nameof(CFROMDATE)); } }
        private string _CREMARK; public string CREMARK { get { return _CREMARK; } set { SetValue(ref _CREMARK, value, nameof(CREMARK)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private string _CTODATE; public string CTODATE { get { return _CTODATE; } set { SetValue(ref _CTODATE, value, nameof(CTODATE)); } }
        /// <summary>
        /// NDIFFAMT is set on its own and is not computed from NNEWBILLAMT and NOLDBILLAMT in this
        /// class. With an old amount of 100 and a new amount of 120, the row shows a difference of
        /// 20 only if the filler assigns 20.
        /// </summary>
        private double _NDIFFAMT; public double NDIFFAMT { get { return _NDIFFAMT; } set { SetValue(ref _NDIFFAMT, value, nameof(NDIFFAMT)); } }
        private double _NNEWBILLAMT; public double NNEWBILLAMT { get { return _NNEWBILLAMT; } set { SetValue(ref _NNEWBILLAMT, value, nameof(NNEWBILLAMT)); } }
        private double _NOLDBILLAMT; public double NOLDBILLAMT { get { return _NOLDBILLAMT; } set { SetValue(ref _NOLDBILLAMT, value, nameof(NOLDBILLAMT)); } }
        /// <summary>
        /// The two DP status members are independent strings. No lookup keeps the description
        /// matched to the code.
        /// </summary>
        private string _CDPSTATUS; public string CDPSTATUS { get { return _CDPSTATUS; } set { SetValue(ref _CDPSTATUS, value, nameof(CDPSTATUS)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
    }
}
