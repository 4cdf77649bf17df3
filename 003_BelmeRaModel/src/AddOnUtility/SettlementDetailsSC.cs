/*
 * One settlement: exchange, market type, date, time and number. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// The settlement date is a non-nullable DateTime, while the time and number are strings. The
    /// date is never null, and nothing here parses or checks the time.
    /// </summary>
    public class SettlementDetailsSC : ModelBase<SettlementDetailsSC>
    {
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        private string _CMARKETTYPEDESC; public string CMARKETTYPEDESC { get { return _CMARKETTYPEDESC; } set { SetValue(ref _CMARKETTYPEDESC, value, nameof(CMARKETTYPEDESC)); } }
        /// <summary>
        /// Defaults to DateTime.MinValue until set, so a row that was never filled in still reports
        /// a date rather than null.
        /// </summary>
        private DateTime _DSETTLEMENTDATE; public DateTime DSETTLEMENTDATE { get { return _DSETTLEMENTDATE; } set { SetValue(ref _DSETTLEMENTDATE, value, nameof(DSETTLEMENTDATE)); } }
        private string _CSETTLEMENTTIME; public string CSETTLEMENTTIME { get { return _CSETTLEMENTTIME; } set { SetValue(ref _CSETTLEMENTTIME, value, nameof(CSETTLEMENTTIME)); } }
        private string _CSETTLEMENTNO; public string CSETTLEMENTNO { get { return _CSETTLEMENTNO; } set { SetValue(ref _CSETTLEMENTNO, value, nameof(CSETTLEMENTNO)); } }
    }
}
