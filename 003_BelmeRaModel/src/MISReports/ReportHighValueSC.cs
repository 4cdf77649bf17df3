/*
 * One row of a report as ReportHighValueTransactionBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for the High Value report with sixteen columns: thirteen strings, one DateTime and
    /// two nullable doubles. Every setter goes through ModelBase.SetValue with nameof the property.
    /// </summary>
    public class ReportHighValueSC : ModelBase<ReportHighValueSC>
    {
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        /// <summary>
        /// CFILETYPE is text here, while ReportHighValueParamSC filters on the int NFILETYPE, so a
        /// value moving between the two needs an explicit conversion.
        /// </summary>
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        /// <summary>
        /// CSERIALNO is a string, unlike the double NSERIALNO on ReportDpperformanceALLZoomSC, so
        /// it keeps any leading zeros or non-digit characters it is given.
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CCOMPANYNAME; public string CCOMPANYNAME { get { return _CCOMPANYNAME; } set { SetValue(ref _CCOMPANYNAME, value, nameof(CCOMPANYNAME)); } }
        /// <summary>
        /// NQUANTITY and NVALUE are double?, so a missing amount stays null. Comparing one with a
        /// double such as the filter's NHIGHVALUE using &gt; or &gt;= gives false for null rather
        /// than throwing.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double? _NVALUE; public double? NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
        /// <summary>
        /// CMAKER, CCHECKER and CRECHECKER are three separate text columns; nothing in this type
        /// links or checks them against each other.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CRECHECKER; public string CRECHECKER { get { return _CRECHECKER; } set { SetValue(ref _CRECHECKER, value, nameof(CRECHECKER)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private string _CTRANREASON; public string CTRANREASON { get { return _CTRANREASON; } set { SetValue(ref _CTRANREASON, value, nameof(CTRANREASON)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
    }
}
