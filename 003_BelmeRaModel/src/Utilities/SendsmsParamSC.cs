/*
 * The SMS run: report body, data option, option selected and financial year, on top of the
 * common report filter.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// Inherits the rest of its properties from ReportBaseSC, and each property added here goes
    /// through SetValue with nameof of its own property.
    /// </summary>
    public class SendsmsParamSC : ReportBaseSC
    {
        private string _CREPORTBODY; public string CREPORTBODY { get { return _CREPORTBODY; } set { SetValue(ref _CREPORTBODY, value, nameof(CREPORTBODY)); } }
        private string _CDATAOPTION; public string CDATAOPTION { get { return _CDATAOPTION; } set { SetValue(ref _CDATAOPTION, value, nameof(CDATAOPTION)); } }
        /// <summary>
        /// OptionSelected is the only name here in mixed case, and nameof passes it to SetValue
        /// exactly as written.
        /// </summary>
        private string _OptionSelected; public string OptionSelected { get { return _OptionSelected; } set { SetValue(ref _OptionSelected, value, nameof(OptionSelected)); } }
        private string _FINANCIALYEAR; public string FINANCIALYEAR { get { return _FINANCIALYEAR; } set { SetValue(ref _FINANCIALYEAR, value, nameof(FINANCIALYEAR)); } }
        /// <summary>
        /// DLEDGDATE reads DateTime.MinValue when it has not been set.
        /// </summary>
        private DateTime _DLEDGDATE; public DateTime DLEDGDATE { get { return _DLEDGDATE; } set { SetValue(ref _DLEDGDATE, value, nameof(DLEDGDATE)); } }
        /// <summary>
        /// NFILTERAMT is 0 when unset, the same as an explicit zero.
        /// </summary>
        private double _NFILTERAMT; public double NFILTERAMT { get { return _NFILTERAMT; } set { SetValue(ref _NFILTERAMT, value, nameof(NFILTERAMT)); } }
    }
}
