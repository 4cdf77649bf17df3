/*
 * One client line behind a remissier's refund total.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Every setter routes its write through the base class's SetValue, passing the backing field
    /// by reference and the property's nameof name.
    /// </summary>
    public class ReportRemissierRefundZoomSC : ModelBase<ReportRemissierRefundZoomSC>
    {
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// The rate and both charge columns are double? and may be null, while NQUANTITY is a plain
        /// double that reads 0 when unset. A null charge and a zero quantity therefore reach the
        /// reader of a row as different things.
        /// </summary>
        private double? _NCDSLRATEAPPLICABLE; public double? NCDSLRATEAPPLICABLE { get { return _NCDSLRATEAPPLICABLE; } set { SetValue(ref _NCDSLRATEAPPLICABLE, value, nameof(NCDSLRATEAPPLICABLE)); } }
        private double? _NDPCHARGES; public double? NDPCHARGES { get { return _NDPCHARGES; } set { SetValue(ref _NDPCHARGES, value, nameof(NDPCHARGES)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double? _NSUBDPCHARGES; public double? NSUBDPCHARGES { get { return _NSUBDPCHARGES; } set { SetValue(ref _NSUBDPCHARGES, value, nameof(NSUBDPCHARGES)); } }
    }
}
