/*
 * One client's BSDA holding line (holding date, value, debt holding, total and valuation amount)
 * on top of the common report filter
 * the DAL reads.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.InspectionReports
{
    /// <summary>
    /// A report row built on ReportBaseSC, not ImportBaseSC. Its holding values sit alongside the
    /// report filter members that base provides, and every setter forwards to SetValue with the
    /// nameof name.
    /// </summary>
    public class BSDAHoldingSC : ReportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// NVAL, NDEBTHOLDING, NTOTAL and NAMTVALUATION are independent doubles. Nothing here
        /// computes NTOTAL from the others; each holds only what is assigned.
        /// </summary>
        private double _NVAL; public double NVAL { get { return _NVAL; } set { SetValue(ref _NVAL, value, nameof(NVAL)); } }
        /// <summary>
        /// The client code is a string, separate from the BO id.
        /// </summary>
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// DHOLDINGDATE is a DateTime and reads DateTime.MinValue if never set.
        /// </summary>
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
        private double _NDEBTHOLDING; public double NDEBTHOLDING { get { return _NDEBTHOLDING; } set { SetValue(ref _NDEBTHOLDING, value, nameof(NDEBTHOLDING)); } }
        private double _NTOTAL; public double NTOTAL { get { return _NTOTAL; } set { SetValue(ref _NTOTAL, value, nameof(NTOTAL)); } }
        private double _NAMTVALUATION; public double NAMTVALUATION { get { return _NAMTVALUATION; } set { SetValue(ref _NAMTVALUATION, value, nameof(NAMTVALUATION)); } }
        /// <summary>
        /// Despite its C prefix, CDATECHECKVALUE is a bool, so it reads false until assigned.
        /// </summary>
        private bool _CDATECHECKVALUE; public bool CDATECHECKVALUE { get { return _CDATECHECKVALUE; } set { SetValue(ref _CDATECHECKVALUE, value, nameof(CDATECHECKVALUE)); } }
        /// <summary>
        /// Same name and type as the nTransactionValue member of AMCHistoryReportSC.
        /// </summary>
        private double _nTransactionValue; public double nTransactionValue { get { return _nTransactionValue; } set { SetValue(ref _nTransactionValue, value, nameof(nTransactionValue)); } }
    }
}
