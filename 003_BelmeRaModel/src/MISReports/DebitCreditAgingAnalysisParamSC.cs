/*
 * The Debit Credit Aging Analysis report filter: its own options on top of the common report filter.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A filter type that adds twenty-three options to ReportBaseSC, each set through the inherited
    /// SetValue. It has no logic, so nothing here checks that the values agree with one another.
    /// </summary>
    public class DebitCreditAgingAnalysisParamSC : ReportBaseSC
    {
        /// <summary>
        /// cDebitCreditOption, cSelection and cCondition are strings and null until set, so any
        /// option code compares as text.
        /// </summary>
        private string _cDebitCreditOption; public string cDebitCreditOption { get { return _cDebitCreditOption; } set { SetValue(ref _cDebitCreditOption, value, nameof(cDebitCreditOption)); } }
        private bool _IsPreviewsYear; public bool IsPreviewsYear { get { return _IsPreviewsYear; } set { SetValue(ref _IsPreviewsYear, value, nameof(IsPreviewsYear)); } }
        private DateTime _UpToDate; public DateTime UpToDate { get { return _UpToDate; } set { SetValue(ref _UpToDate, value, nameof(UpToDate)); } }
        /// <summary>
        /// The twelve period values are separate long properties, not an array. Code that reads
        /// them must name each one, so a loop over them needs its own list, and a thirteenth period
        /// means a new property and backing field. Each reads zero until set, so a zero cannot be
        /// told apart from a period that was never given.
        /// </summary>
        private long _nDatePeriod1; public long nDatePeriod1 { get { return _nDatePeriod1; } set { SetValue(ref _nDatePeriod1, value, nameof(nDatePeriod1)); } }
        private long _nDatePeriod2; public long nDatePeriod2 { get { return _nDatePeriod2; } set { SetValue(ref _nDatePeriod2, value, nameof(nDatePeriod2)); } }
        private long _nDatePeriod3; public long nDatePeriod3 { get { return _nDatePeriod3; } set { SetValue(ref _nDatePeriod3, value, nameof(nDatePeriod3)); } }
        private long _nDatePeriod4; public long nDatePeriod4 { get { return _nDatePeriod4; } set { SetValue(ref _nDatePeriod4, value, nameof(nDatePeriod4)); } }
        private long _nDatePeriod5; public long nDatePeriod5 { get { return _nDatePeriod5; } set { SetValue(ref _nDatePeriod5, value, nameof(nDatePeriod5)); } }
        private long _nDatePeriod6; public long nDatePeriod6 { get { return _nDatePeriod6; } set { SetValue(ref _nDatePeriod6, value, nameof(nDatePeriod6)); } }
        private long _nDatePeriod7; public long nDatePeriod7 { get { return _nDatePeriod7; } set { SetValue(ref _nDatePeriod7, value, nameof(nDatePeriod7)); } }
        private long _nDatePeriod8; public long nDatePeriod8 { get { return _nDatePeriod8; } set { SetValue(ref _nDatePeriod8, value, nameof(nDatePeriod8)); } }
        private long _nDatePeriod9; public long nDatePeriod9 { get { return _nDatePeriod9; } set { SetValue(ref _nDatePeriod9, value, nameof(nDatePeriod9)); } }
        private long _nDatePeriod10; public long nDatePeriod10 { get { return _nDatePeriod10; } set { SetValue(ref _nDatePeriod10, value, nameof(nDatePeriod10)); } }
        private long _nDatePeriod11; public long nDatePeriod11 { get { return _nDatePeriod11; } set { SetValue(ref _nDatePeriod11, value, nameof(nDatePeriod11)); } }
        private long _nDatePeriod12; public long nDatePeriod12 { get { return _nDatePeriod12; } set { SetValue(ref _nDatePeriod12, value, nameof(nDatePeriod12)); } }
        private string _cSelection; public string cSelection { get { return _cSelection; } set { SetValue(ref _cSelection, value, nameof(cSelection)); } }
        private string _cCondition; public string cCondition { get { return _cCondition; } set { SetValue(ref _cCondition, value, nameof(cCondition)); } }
        /// <summary>
        /// nAmount is a nullable double, so null stays apart from zero. With nAmount null, both
        /// nAmount &gt; 0 and nAmount == 0 are false.
        /// </summary>
        private double? _nAmount; public double? nAmount { get { return _nAmount; } set { SetValue(ref _nAmount, value, nameof(nAmount)); } }
        /// <summary>
        /// cIsBalCheck and cIsNewCheck are bools even though they carry the c prefix of the string
        /// options. Like IsPreviewsYear and IsHoldValue, they default to false.
        /// </summary>
        private bool _cIsBalCheck; public bool cIsBalCheck { get { return _cIsBalCheck; } set { SetValue(ref _cIsBalCheck, value, nameof(cIsBalCheck)); } }
        /// <summary>
        /// dtHoldDate, dtMktDate and UpToDate are plain DateTime values that read DateTime.MinValue
        /// until set; nothing here orders them against each other.
        /// </summary>
        private DateTime _dtHoldDate; public DateTime dtHoldDate { get { return _dtHoldDate; } set { SetValue(ref _dtHoldDate, value, nameof(dtHoldDate)); } }
        private DateTime _dtMktDate; public DateTime dtMktDate { get { return _dtMktDate; } set { SetValue(ref _dtMktDate, value, nameof(dtMktDate)); } }
        private bool _IsHoldValue; public bool IsHoldValue { get { return _IsHoldValue; } set { SetValue(ref _IsHoldValue, value, nameof(IsHoldValue)); } }
        private bool _cIsNewCheck; public bool cIsNewCheck { get { return _cIsNewCheck; } set { SetValue(ref _cIsNewCheck, value, nameof(cIsNewCheck)); } }
    }
}
