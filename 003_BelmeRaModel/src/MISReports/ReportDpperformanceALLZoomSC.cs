/*
 * One row of a report as ReportDpperformenceBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A flat row type: each property keeps its value in a private backing field, and every setter
    /// hands the field, the new value and the property's own name to SetValue from ModelBase.
    /// Because the name comes from nameof, renaming a property keeps that string in step.
    /// </summary>
    public class ReportDpperformanceALLZoomSC : ModelBase<ReportDpperformanceALLZoomSC>
    {
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINNAME; public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); } }
        private string _CTEMP; public string CTEMP { get { return _CTEMP; } set { SetValue(ref _CTEMP, value, nameof(CTEMP)); } }
        /// <summary>
        /// DTRANSACTIONDATE is a non-nullable DateTime, so a row whose date was never assigned
        /// reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// NQUANTITY and NSERIALNO are plain doubles, so an unset value reads as 0 and cannot be
        /// told apart from a real zero.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NSERIALNO; public double NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
    }
}
