/*
 * One line of the AMU report (client, ISIN, free balance, closing rate, date and value) on top of the
 * common report filter the DAL reads.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Deriving from ReportBaseSC puts the inherited filter members and these row values on the
    /// same object.
    /// </summary>
    public class AMUReportSC : ReportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CISINNAME; public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// NFREEBALANCE, NCLOSINGRATE and NCLOSINGVALUE are independent fields; the class does not
        /// multiply balance by rate. For example, 100 units at 25.5 give 2550 only if the filler
        /// stores 2550 in NCLOSINGVALUE.
        /// </summary>
        private double _NFREEBALANCE; public double NFREEBALANCE { get { return _NFREEBALANCE; } set { SetValue(ref _NFREEBALANCE, value, nameof(NFREEBALANCE)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        /// <summary>
        /// The closing date is held twice: DCLOSINGDATE as text and dClosingDate as a DateTime.
        /// Their names differ only in case, and nothing keeps the two in step.
        /// </summary>
        private string _DCLOSINGDATE; public string DCLOSINGDATE { get { return _DCLOSINGDATE; } set { SetValue(ref _DCLOSINGDATE, value, nameof(DCLOSINGDATE)); } }
        private double _NCLOSINGVALUE; public double NCLOSINGVALUE { get { return _NCLOSINGVALUE; } set { SetValue(ref _NCLOSINGVALUE, value, nameof(NCLOSINGVALUE)); } }
        private DateTime _dClosingDate; public DateTime dClosingDate { get { return _dClosingDate; } set { SetValue(ref _dClosingDate, value, nameof(dClosingDate)); } }
        /// <summary>
        /// dHoldingDate is DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _dHoldingDate; public DateTime dHoldingDate { get { return _dHoldingDate; } set { SetValue(ref _dHoldingDate, value, nameof(dHoldingDate)); } }
    }
}
