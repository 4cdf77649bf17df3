/*
 * The Imp Exp report filter: its own options on top of the common report filter.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Filter for the import/export report that adds a condition string, a file code, a checked
    /// flag held as text, an int success flag, the Isnotin switch, and DIMPEXPDATE and CIMPEXPFILE
    /// to ReportBaseSC.
    /// </summary>
    public class ReportImpExpParam : ReportBaseSC
    {
        private string _ImpExpCondition; public string ImpExpCondition { get { return _ImpExpCondition; } set { SetValue(ref _ImpExpCondition, value, nameof(ImpExpCondition)); } }
        private string _CFILECODE; public string CFILECODE { get { return _CFILECODE; } set { SetValue(ref _CFILECODE, value, nameof(CFILECODE)); } }
        /// <summary>
        /// ISIMPEXPCHECKED is a string, not a bool, so callers compare its text rather than testing
        /// it directly.
        /// </summary>
        private string _ISIMPEXPCHECKED; public string ISIMPEXPCHECKED { get { return _ISIMPEXPCHECKED; } set { SetValue(ref _ISIMPEXPCHECKED, value, nameof(ISIMPEXPCHECKED)); } }
        private int _SuccessFlag; public int SuccessFlag { get { return _SuccessFlag; } set { SetValue(ref _SuccessFlag, value, nameof(SuccessFlag)); } }
        private bool _Isnotin; public bool Isnotin { get { return _Isnotin; } set { SetValue(ref _Isnotin, value, nameof(Isnotin)); } }
        /// <summary>
        /// DIMPEXPDATE is non-nullable; when left unset it is DateTime.MinValue.
        /// </summary>
        private DateTime _DIMPEXPDATE; public DateTime DIMPEXPDATE { get { return _DIMPEXPDATE; } set { SetValue(ref _DIMPEXPDATE, value, nameof(DIMPEXPDATE)); } }
        private string _CIMPEXPFILE; public string CIMPEXPFILE { get { return _CIMPEXPFILE; } set { SetValue(ref _CIMPEXPFILE, value, nameof(CIMPEXPFILE)); } }
    }
}
