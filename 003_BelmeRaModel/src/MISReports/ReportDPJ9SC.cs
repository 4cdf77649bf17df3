/*
 * One client line of the DPJ9 report (holding date and values, BSDA status as on the date and
 * now) on top of the common report filter
 * the DAL reads.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Unlike the other row classes here, this one derives from ReportBaseSC rather than directly
    /// from ModelBase&lt;T&gt;. Each DPJ9 row therefore also carries every property ReportBaseSC
    /// declares, and its setters reach SetValue through that base.
    /// </summary>
    public class ReportDPJ9SC : ReportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// DHOLDINGDATE is non-nullable, so an unset holding date reads DateTime.MinValue.
        /// </summary>
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
        /// <summary>
        /// The three value fields are plain double and default to 0.0. This class enforces no
        /// relation between NHOLDINGVALUE, NHOLDINGVALUENDEBT and NTOTALVALUE.
        /// </summary>
        private double _NHOLDINGVALUE; public double NHOLDINGVALUE { get { return _NHOLDINGVALUE; } set { SetValue(ref _NHOLDINGVALUE, value, nameof(NHOLDINGVALUE)); } }
        private double _NHOLDINGVALUENDEBT; public double NHOLDINGVALUENDEBT { get { return _NHOLDINGVALUENDEBT; } set { SetValue(ref _NHOLDINGVALUENDEBT, value, nameof(NHOLDINGVALUENDEBT)); } }
        private double _NTOTALVALUE; public double NTOTALVALUE { get { return _NTOTALVALUE; } set { SetValue(ref _NTOTALVALUE, value, nameof(NTOTALVALUE)); } }
        /// <summary>
        /// The two status strings are held independently; this class does no comparison between
        /// them.
        /// </summary>
        private string _CBSDASTATUSASON; public string CBSDASTATUSASON { get { return _CBSDASTATUSASON; } set { SetValue(ref _CBSDASTATUSASON, value, nameof(CBSDASTATUSASON)); } }
        private string _CBSDASTATUSCURRENT; public string CBSDASTATUSCURRENT { get { return _CBSDASTATUSCURRENT; } set { SetValue(ref _CBSDASTATUSCURRENT, value, nameof(CBSDASTATUSCURRENT)); } }
        /// <summary>
        /// CLDCLIENTCODE is upper-case here, while ReportAmcRefundSC spells the same-named field
        /// cldclientcode.
        /// </summary>
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
    }
}
