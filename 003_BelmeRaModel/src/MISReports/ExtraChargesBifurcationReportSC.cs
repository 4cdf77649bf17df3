/*
 * One row of a report as ExtraChargesBifurcationReportBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one client bill line of the extra charges bifurcation report. It carries branch,
    /// family and client keys, the bill date and number, and the bill amount and total. It also
    /// holds the individual charge heads, five service-tax columns, four GST components, a Kerala
    /// service-tax column, GST number and state fields, a fee main code, a BSDA account flag, the
    /// transaction date range, the holding value, the LD client code, the customer status and
    /// sub-status, and stamp duty. Most amounts are nullable doubles, while holding value and stamp
    /// duty are plain doubles. Every setter goes through SetValue with its field by reference and
    /// its name. The class computes none of its amounts from the others.
    /// </summary>
    public class ExtraChargesBifurcationReportSC : ModelBase<ExtraChargesBifurcationReportSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DBILLDATE; public DateTime DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); } }
        /// <summary>
        /// The charge fields are double?, so null means "no value" and is distinct from 0. C#
        /// lifted arithmetic carries null through a sum: 10.0 + null yields null, not 10.0.
        /// </summary>
        private double? _NAMCCHG; public double? NAMCCHG { get { return _NAMCCHG; } set { SetValue(ref _NAMCCHG, value, nameof(NAMCCHG)); } }
        private double? _NBILLAMOUNT; public double? NBILLAMOUNT { get { return _NBILLAMOUNT; } set { SetValue(ref _NBILLAMOUNT, value, nameof(NBILLAMOUNT)); } }
        /// <summary>
        /// NBILLNUMBER is a nullable double, so a bill number may be absent on a row.
        /// </summary>
        private double? _NBILLNUMBER; public double? NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        private double? _NCDSLCHG; public double? NCDSLCHG { get { return _NCDSLCHG; } set { SetValue(ref _NCDSLCHG, value, nameof(NCDSLCHG)); } }
        private double? _NPOACHG; public double? NPOACHG { get { return _NPOACHG; } set { SetValue(ref _NPOACHG, value, nameof(NPOACHG)); } }
        private double? _NCOURIERCHG; public double? NCOURIERCHG { get { return _NCOURIERCHG; } set { SetValue(ref _NCOURIERCHG, value, nameof(NCOURIERCHG)); } }
        private double? _NDOCCHG; public double? NDOCCHG { get { return _NDOCCHG; } set { SetValue(ref _NDOCCHG, value, nameof(NDOCCHG)); } }
        /// <summary>
        /// NSERVICETAX through NSERVICETAXV are five separate nullable columns. Totalling them
        /// means naming each one and handling null.
        /// </summary>
        private double? _NSERVICETAX; public double? NSERVICETAX { get { return _NSERVICETAX; } set { SetValue(ref _NSERVICETAX, value, nameof(NSERVICETAX)); } }
        private double? _NSERVICETAXII; public double? NSERVICETAXII { get { return _NSERVICETAXII; } set { SetValue(ref _NSERVICETAXII, value, nameof(NSERVICETAXII)); } }
        private double? _NSERVICETAXIII; public double? NSERVICETAXIII { get { return _NSERVICETAXIII; } set { SetValue(ref _NSERVICETAXIII, value, nameof(NSERVICETAXIII)); } }
        private double? _NSERVICETAXIV; public double? NSERVICETAXIV { get { return _NSERVICETAXIV; } set { SetValue(ref _NSERVICETAXIV, value, nameof(NSERVICETAXIV)); } }
        private double? _NSERVICETAXV; public double? NSERVICETAXV { get { return _NSERVICETAXV; } set { SetValue(ref _NSERVICETAXV, value, nameof(NSERVICETAXV)); } }
        /// <summary>
        /// The four GST components are independent nullable values, and nothing here requires one
        /// of them to be zero when another is set.
        /// </summary>
        private double? _NCGSTSTAX; public double? NCGSTSTAX { get { return _NCGSTSTAX; } set { SetValue(ref _NCGSTSTAX, value, nameof(NCGSTSTAX)); } }
        private double? _NSGSTSTAX; public double? NSGSTSTAX { get { return _NSGSTSTAX; } set { SetValue(ref _NSGSTSTAX, value, nameof(NSGSTSTAX)); } }
        private double? _NIGSTSTAX; public double? NIGSTSTAX { get { return _NIGSTSTAX; } set { SetValue(ref _NIGSTSTAX, value, nameof(NIGSTSTAX)); } }
        private double? _NUGSTSTAX; public double? NUGSTSTAX { get { return _NUGSTSTAX; } set { SetValue(ref _NUGSTSTAX, value, nameof(NUGSTSTAX)); } }
        private double? _NSERVICETAXKERALA; public double? NSERVICETAXKERALA { get { return _NSERVICETAXKERALA; } set { SetValue(ref _NSERVICETAXKERALA, value, nameof(NSERVICETAXKERALA)); } }
        /// <summary>
        /// CCLIENTGSTNO, CCLIENTSTATE and CCLIENTSERVICESTATE are free strings with no format or
        /// consistency checks.
        /// </summary>
        private string _CCLIENTGSTNO; public string CCLIENTGSTNO { get { return _CCLIENTGSTNO; } set { SetValue(ref _CCLIENTGSTNO, value, nameof(CCLIENTGSTNO)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTSERVICESTATE; public string CCLIENTSERVICESTATE { get { return _CCLIENTSERVICESTATE; } set { SetValue(ref _CCLIENTSERVICESTATE, value, nameof(CCLIENTSERVICESTATE)); } }
        /// <summary>
        /// Ndiffchg keeps its mixed-case name exactly as passed to SetValue.
        /// </summary>
        private double? _Ndiffchg; public double? Ndiffchg { get { return _Ndiffchg; } set { SetValue(ref _Ndiffchg, value, nameof(Ndiffchg)); } }
        /// <summary>
        /// NTOTBILLAMT is stored beside NBILLAMOUNT, and neither is derived from the charges in
        /// this class. Whatever fills the row decides how they relate.
        /// </summary>
        private double? _NTOTBILLAMT; public double? NTOTBILLAMT { get { return _NTOTBILLAMT; } set { SetValue(ref _NTOTBILLAMT, value, nameof(NTOTBILLAMT)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        private string _CBSDAACCOUNT; public string CBSDAACCOUNT { get { return _CBSDAACCOUNT; } set { SetValue(ref _CBSDAACCOUNT, value, nameof(CBSDAACCOUNT)); } }
        /// <summary>
        /// DSTARTTRANSACTIONDATE and DENDTRANSACTIONDATE are non-nullable and default to
        /// DateTime.MinValue. Nothing here checks that the start falls on or before the end.
        /// </summary>
        private DateTime _DSTARTTRANSACTIONDATE; public DateTime DSTARTTRANSACTIONDATE { get { return _DSTARTTRANSACTIONDATE; } set { SetValue(ref _DSTARTTRANSACTIONDATE, value, nameof(DSTARTTRANSACTIONDATE)); } }
        private DateTime _DENDTRANSACTIONDATE; public DateTime DENDTRANSACTIONDATE { get { return _DENDTRANSACTIONDATE; } set { SetValue(ref _DENDTRANSACTIONDATE, value, nameof(DENDTRANSACTIONDATE)); } }
        /// <summary>
        /// NHOLDINGVALUE is a plain double, so a missing value reads 0, unlike the nullable charges
        /// above.
        /// </summary>
        private double _NHOLDINGVALUE; public double NHOLDINGVALUE { get { return _NHOLDINGVALUE; } set { SetValue(ref _NHOLDINGVALUE, value, nameof(NHOLDINGVALUE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CCUSTOMERSUBSTATUS; public string CCUSTOMERSUBSTATUS { get { return _CCUSTOMERSUBSTATUS; } set { SetValue(ref _CCUSTOMERSUBSTATUS, value, nameof(CCUSTOMERSUBSTATUS)); } }
        /// <summary>
        /// NSTAMPDUTY is a plain double. Adding it to a nullable charge gives a double?, so
        /// NSTAMPDUTY 5 plus a null NAMCCHG yields null.
        /// </summary>
        private double _NSTAMPDUTY; public double NSTAMPDUTY { get { return _NSTAMPDUTY; } set { SetValue(ref _NSTAMPDUTY, value, nameof(NSTAMPDUTY)); } }
    }
}
