/*
 * One row of a report as ReportAmcRefundBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for the Amc refund report. It derives from ModelBase&lt;ReportAmcRefundSC&gt;,
    /// naming itself as the type argument. Every setter passes its backing field by ref to the
    /// inherited SetValue, with the property name taken from nameof, so renaming a property also
    /// changes the string passed.
    /// </summary>
    public class ReportAmcRefundSC : ModelBase<ReportAmcRefundSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// Unlike the upper-case properties around it, cldclientcode is in lower case. nameof
        /// passes that exact spelling to SetValue. ReportDPJ9SC spells the same-named field
        /// CLDCLIENTCODE, so any case-sensitive name match would treat the two as different.
        /// </summary>
        private string _cldclientcode; public string cldclientcode { get { return _cldclientcode; } set { SetValue(ref _cldclientcode, value, nameof(cldclientcode)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        /// <summary>
        /// The three dates are non-nullable DateTime, so a row whose date was never set reads
        /// DateTime.MinValue, not null.
        /// </summary>
        private DateTime _DACCOUNTCLOSINGDATE; public DateTime DACCOUNTCLOSINGDATE { get { return _DACCOUNTCLOSINGDATE; } set { SetValue(ref _DACCOUNTCLOSINGDATE, value, nameof(DACCOUNTCLOSINGDATE)); } }
        private DateTime _DAMCDATE; public DateTime DAMCDATE { get { return _DAMCDATE; } set { SetValue(ref _DAMCDATE, value, nameof(DAMCDATE)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        private int _NBILLNUMBER; public int NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        /// <summary>
        /// NAMCAMT and NAMCREFUND are double?, so null can mark a missing figure as distinct from
        /// 0. NAMCPERIOD and the other int fields cannot do this; they simply start at 0.
        /// </summary>
        private double? _NAMCAMT; public double? NAMCAMT { get { return _NAMCAMT; } set { SetValue(ref _NAMCAMT, value, nameof(NAMCAMT)); } }
        private int _NAMCPERIOD; public int NAMCPERIOD { get { return _NAMCPERIOD; } set { SetValue(ref _NAMCPERIOD, value, nameof(NAMCPERIOD)); } }
        private double? _NAMCREFUND; public double? NAMCREFUND { get { return _NAMCREFUND; } set { SetValue(ref _NAMCREFUND, value, nameof(NAMCREFUND)); } }
    }
}
