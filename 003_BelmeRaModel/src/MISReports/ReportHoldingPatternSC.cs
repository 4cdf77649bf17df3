/*
 * One row of a report as HoldingPatternReportBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type carrying client, branch, family and instrument columns, a holding type held both as
    /// the int NHOLDINGTYPE and as its text, and three double figures. Setters route through
    /// ModelBase.SetValue with nameof the property.
    /// </summary>
    public class ReportHoldingPatternSC : ModelBase<ReportHoldingPatternSC>
    {
        /// <summary>
        /// CHOLDINGTYPEDESCRIPTION and NHOLDINGTYPE are set independently; nothing here keeps the
        /// text in step with the number.
        /// </summary>
        private string _CHOLDINGTYPEDESCRIPTION; public string CHOLDINGTYPEDESCRIPTION { get { return _CHOLDINGTYPEDESCRIPTION; } set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value, nameof(CHOLDINGTYPEDESCRIPTION)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        /// <summary>
        /// NFREEBAL, NVAL and NPER are plain doubles that read 0 when unset. Nothing in the type
        /// derives one from another, so NPER holds whatever figure is assigned.
        /// </summary>
        private double _NFREEBAL; public double NFREEBAL { get { return _NFREEBAL; } set { SetValue(ref _NFREEBAL, value, nameof(NFREEBAL)); } }
        private double _NVAL; public double NVAL { get { return _NVAL; } set { SetValue(ref _NVAL, value, nameof(NVAL)); } }
        private double _NPER; public double NPER { get { return _NPER; } set { SetValue(ref _NPER, value, nameof(NPER)); } }
        private int _NHOLDINGTYPE; public int NHOLDINGTYPE { get { return _NHOLDINGTYPE; } set { SetValue(ref _NHOLDINGTYPE, value, nameof(NHOLDINGTYPE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// CLDCLIENTCODE is a text column separate from CCLIENTBOID; the type does not relate the
        /// two.
        /// </summary>
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
    }
}
