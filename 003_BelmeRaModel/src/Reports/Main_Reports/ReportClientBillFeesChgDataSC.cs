/*
 * One billed fee of the client bill fees charge report: client, date, fee description, bill and its GST parts.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// The class passes itself as the type argument of ModelBase&lt;T&gt;, so whatever the base
    /// does with T applies to this row type; setters go through SetValue with the property name.
    /// </summary>
    public class ReportClientBillFeesChgDataSC : ModelBase<ReportClientBillFeesChgDataSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        /// <summary>
        /// Non-nullable, so an unset transaction date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CNEWFEESDESCRIPTION; public string CNEWFEESDESCRIPTION { get { return _CNEWFEESDESCRIPTION; } set { SetValue(ref _CNEWFEESDESCRIPTION, value, nameof(CNEWFEESDESCRIPTION)); } }
        /// <summary>
        /// Amounts are double, a binary type: a value such as 0.1 is held only approximately, so
        /// totals built from many rows can differ in the last digits from exact decimal sums.
        /// </summary>
        private double _NBILLAMOUNT; public double NBILLAMOUNT { get { return _NBILLAMOUNT; } set { SetValue(ref _NBILLAMOUNT, value, nameof(NBILLAMOUNT)); } }
        /// <summary>
        /// A bill number held as double keeps whole numbers exact only up to 2^53
        /// (9,007,199,254,740,992); within that range it round-trips unchanged.
        /// </summary>
        private double _NBILLNUMBER; public double NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        /// <summary>
        /// The four tax parts are stored separately; nothing here adds them to NBILLAMOUNT or
        /// checks which of them may be non-zero together.
        /// </summary>
        private double _NCGSTSTAX; public double NCGSTSTAX { get { return _NCGSTSTAX; } set { SetValue(ref _NCGSTSTAX, value, nameof(NCGSTSTAX)); } }
        private double _NSGSTSTAX; public double NSGSTSTAX { get { return _NSGSTSTAX; } set { SetValue(ref _NSGSTSTAX, value, nameof(NSGSTSTAX)); } }
        private double _NIGSTSTAX; public double NIGSTSTAX { get { return _NIGSTSTAX; } set { SetValue(ref _NIGSTSTAX, value, nameof(NIGSTSTAX)); } }
        private double _NUGSTSTAX; public double NUGSTSTAX { get { return _NUGSTSTAX; } set { SetValue(ref _NUGSTSTAX, value, nameof(NUGSTSTAX)); } }
    }
}
