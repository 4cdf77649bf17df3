/*
 * One row of a report as ReportDPF7BLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for the DPF7 report. It derives from ModelBase&lt;ReportDPF7SC&gt; and sets every
    /// field through the inherited SetValue.
    /// </summary>
    public class ReportDPF7SC : ModelBase<ReportDPF7SC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// DTRANSACTIONDATE is non-nullable, so an unset date reads DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// NQUANTITY is a plain double, so a missing quantity cannot be told apart from 0.0.
        /// ReportDetailMakerCheckerSC holds its own NQUANTITY as double?, so copying from there
        /// into here needs a null check.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
