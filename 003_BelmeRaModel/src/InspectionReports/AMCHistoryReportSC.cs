/*
 * One client's AMC history line for the inspection report (bill date and number, AMC and
 * additional AMC charged, customer status and sub-status, transaction value) and the filter the DAL
 * reads (firm, period, client range). Every value goes through SetValue.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.InspectionReports
{
    public class AMCHistoryReportSC : ReportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DBILLDATE; public DateTime DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); } }
        private string _CBILLNUMBER; public string CBILLNUMBER { get { return _CBILLNUMBER; } set { SetValue(ref _CBILLNUMBER, value, nameof(CBILLNUMBER)); } }
        private double _NAMCCHG; public double NAMCCHG { get { return _NAMCCHG; } set { SetValue(ref _NAMCCHG, value, nameof(NAMCCHG)); } }
        private double _NADDAMC; public double NADDAMC { get { return _NADDAMC; } set { SetValue(ref _NADDAMC, value, nameof(NADDAMC)); } }
        private string _CCUSTSTATUS; public string CCUSTSTATUS { get { return _CCUSTSTATUS; } set { SetValue(ref _CCUSTSTATUS, value, nameof(CCUSTSTATUS)); } }
        private string _CCUSTSUBSTASTUS; public string CCUSTSUBSTASTUS { get { return _CCUSTSUBSTASTUS; } set { SetValue(ref _CCUSTSUBSTASTUS, value, nameof(CCUSTSUBSTASTUS)); } }
        private double _nTransactionValue; public double nTransactionValue { get { return _nTransactionValue; } set { SetValue(ref _nTransactionValue, value, nameof(nTransactionValue)); } }
    }
}
