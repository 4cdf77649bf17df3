/*
 * The Exceptional Report report filter: its own options on top of the common report filter.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds the exceptional report's own options on top of the inherited ReportBaseSC filter: two
    /// bool switches, a string option, an account-open date and an exceed amount. Each one is set
    /// through SetValue with its property name.
    /// </summary>
    public class ExceptionalReportParamSC : ReportBaseSC
    {
        private bool _IsClientAddress; public bool IsClientAddress { get { return _IsClientAddress; } set { SetValue(ref _IsClientAddress, value, nameof(IsClientAddress)); } }
        private string _coption; public string coption { get { return _coption; } set { SetValue(ref _coption, value, nameof(coption)); } }
        /// <summary>
        /// dAcopendate is a non-nullable DateTime, so leaving it unset yields DateTime.MinValue,
        /// not an absent date.
        /// </summary>
        private DateTime _dAcopendate; public DateTime dAcopendate { get { return _dAcopendate; } set { SetValue(ref _dAcopendate, value, nameof(dAcopendate)); } }
        private bool _IsActiveClient; public bool IsActiveClient { get { return _IsActiveClient; } set { SetValue(ref _IsActiveClient, value, nameof(IsActiveClient)); } }
        /// <summary>
        /// nExceedAmount is a double that defaults to 0.
        /// </summary>
        private double _nExceedAmount; public double nExceedAmount { get { return _nExceedAmount; } set { SetValue(ref _nExceedAmount, value, nameof(nExceedAmount)); } }
    }
}
