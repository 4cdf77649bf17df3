/*
 * One bill in the bill summary of a client's global bill: bill date and number, its transaction
 * window and amount.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Plain row holder whose setters all pass the value and the property name to SetValue. It
    /// computes nothing, so the bill amount and the transaction window are whatever the loader
    /// supplies.
    /// </summary>
    public class ReportGlobalSummarySC : ModelBase<ReportGlobalSummarySC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// A real DateTime, while the start and end of the transaction window below are strings.
        /// </summary>
        private DateTime _DBILLDATE; public DateTime DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); } }
        private string _CBILLNUMBER; public string CBILLNUMBER { get { return _CBILLNUMBER; } set { SetValue(ref _CBILLNUMBER, value, nameof(CBILLNUMBER)); } }
        /// <summary>
        /// Held as text, so sorting or comparing these values works character by character, not by
        /// date, and any conversion to a date happens outside this class.
        /// </summary>
        private string _CDSTARTTRANSACTIONDATE; public string CDSTARTTRANSACTIONDATE { get { return _CDSTARTTRANSACTIONDATE; } set { SetValue(ref _CDSTARTTRANSACTIONDATE, value, nameof(CDSTARTTRANSACTIONDATE)); } }
        private string _CDENDTRANSACTIONDATE; public string CDENDTRANSACTIONDATE { get { return _CDENDTRANSACTIONDATE; } set { SetValue(ref _CDENDTRANSACTIONDATE, value, nameof(CDENDTRANSACTIONDATE)); } }
        private double _NBILLAMOUNT; public double NBILLAMOUNT { get { return _NBILLAMOUNT; } set { SetValue(ref _NBILLAMOUNT, value, nameof(NBILLAMOUNT)); } }
    }
}
