/*
 * One line of the bill summary reports: client, bill, period and amounts.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// The bill number is held twice, as the text CBILLNUMBER and the int NBILLNUMBER. Each setter
    /// writes only its own field, so filling one form leaves the other at null or 0.
    /// </summary>
    public class ReportBillSummarySC : ModelBase<ReportBillSummarySC>
    {
        private string _CBILLNUMBER; public string CBILLNUMBER { get { return _CBILLNUMBER; } set { SetValue(ref _CBILLNUMBER, value, nameof(CBILLNUMBER)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CBSDAACCOUNT; public string CBSDAACCOUNT { get { return _CBSDAACCOUNT; } set { SetValue(ref _CBSDAACCOUNT, value, nameof(CBSDAACCOUNT)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// Non-nullable here, although ReportBillSummaryParamSC makes DBILLDATE nullable. Taking
        /// .Value of a null DateTime? to fill it throws InvalidOperationException, and a date that
        /// is never set reads DateTime.MinValue.
        /// </summary>
        private DateTime _DBILLDATE; public DateTime DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); } }
        /// <summary>
        /// The transaction period is two plain DateTime bounds; nothing in the class checks that
        /// the start is not after the end.
        /// </summary>
        private DateTime _DENDTRANSACTIONDATE; public DateTime DENDTRANSACTIONDATE { get { return _DENDTRANSACTIONDATE; } set { SetValue(ref _DENDTRANSACTIONDATE, value, nameof(DENDTRANSACTIONDATE)); } }
        private DateTime _DSTARTTRANSACTIONDATE; public DateTime DSTARTTRANSACTIONDATE { get { return _DSTARTTRANSACTIONDATE; } set { SetValue(ref _DSTARTTRANSACTIONDATE, value, nameof(DSTARTTRANSACTIONDATE)); } }
        /// <summary>
        /// The amounts are nullable doubles, so a missing amount stays null rather than 0. Adding
        /// them with + gives null if any one is null; for example, 100.0 + null is null.
        /// </summary>
        private double? _NBILLAMOUNT; public double? NBILLAMOUNT { get { return _NBILLAMOUNT; } set { SetValue(ref _NBILLAMOUNT, value, nameof(NBILLAMOUNT)); } }
        /// <summary>
        /// An int here but a long in ReportClientBillTranFeeSummarySC. Copying a bill number from
        /// there to here needs an explicit cast, and values above 2,147,483,647 do not fit.
        /// </summary>
        private int _NBILLNUMBER; public int NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        private double? _NCDSLAMOUNT; public double? NCDSLAMOUNT { get { return _NCDSLAMOUNT; } set { SetValue(ref _NCDSLAMOUNT, value, nameof(NCDSLAMOUNT)); } }
        private double? _NCLOSINGVALUE; public double? NCLOSINGVALUE { get { return _NCLOSINGVALUE; } set { SetValue(ref _NCLOSINGVALUE, value, nameof(NCLOSINGVALUE)); } }
        private double? _NDIFF; public double? NDIFF { get { return _NDIFF; } set { SetValue(ref _NDIFF, value, nameof(NDIFF)); } }
    }
}
