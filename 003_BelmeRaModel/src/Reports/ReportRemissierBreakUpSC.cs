/*
 * One client's fee share for a remissier, on the remissier break-up report.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Each property pairs a private backing field with a getter that returns it and a setter that
    /// passes the field by reference, the new value and nameof the property to the base class's
    /// SetValue, so no setter writes its field directly. The class gives itself as ModelBase's type
    /// argument.
    /// </summary>
    public class ReportRemissierBreakUpSC : ModelBase<ReportRemissierBreakUpSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// DTRANSACTIONDATE is a non-nullable DateTime, so a row that is never given a date reads
        /// as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// The four amounts here are plain double, unlike the double? charges of the refund zoom
        /// rows, so none of them can hold null. An unset amount reads 0, and a zero charge cannot
        /// be told apart from one never supplied.
        /// </summary>
        private double _NCDSLRATEAPPLICABLE; public double NCDSLRATEAPPLICABLE { get { return _NCDSLRATEAPPLICABLE; } set { SetValue(ref _NCDSLRATEAPPLICABLE, value, nameof(NCDSLRATEAPPLICABLE)); } }
        private double _NDPCHARGES; public double NDPCHARGES { get { return _NDPCHARGES; } set { SetValue(ref _NDPCHARGES, value, nameof(NDPCHARGES)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NSUBDPCHARGES; public double NSUBDPCHARGES { get { return _NSUBDPCHARGES; } set { SetValue(ref _NSUBDPCHARGES, value, nameof(NSUBDPCHARGES)); } }
    }
}
