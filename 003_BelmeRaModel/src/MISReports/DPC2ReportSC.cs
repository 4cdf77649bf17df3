/*
 * One row of a report as DPC2ReportBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A row type of twenty-five properties, each with a backing field set through the inherited
    /// SetValue. Twenty are strings, four are ints and one is a DateTime.
    /// </summary>
    public class DPC2ReportSC : ModelBase<DPC2ReportSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// CISINCODE, CISINSHORTNAME, CISINISSUERNAME and CISINSECTYPE are all text. The row holds
        /// them together with the client members below in one flat object, with no nested type.
        /// </summary>
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CCATYPEDESC; public string CCATYPEDESC { get { return _CCATYPEDESC; } set { SetValue(ref _CCATYPEDESC, value, nameof(CCATYPEDESC)); } }
        private string _CISINISSUERNAME; public string CISINISSUERNAME { get { return _CISINISSUERNAME; } set { SetValue(ref _CISINISSUERNAME, value, nameof(CISINISSUERNAME)); } }
        private string _CISINSECTYPE; public string CISINSECTYPE { get { return _CISINSECTYPE; } set { SetValue(ref _CISINSECTYPE, value, nameof(CISINSECTYPE)); } }
        /// <summary>
        /// NDIVINTAMT and NDIVVALUE are ints, so they hold only whole numbers. A fractional amount
        /// cannot be stored here, and an explicit cast drops the fraction: (int)2.5 gives 2.
        /// </summary>
        private int _NDIVINTAMT; public int NDIVINTAMT { get { return _NDIVINTAMT; } set { SetValue(ref _NDIVINTAMT, value, nameof(NDIVINTAMT)); } }
        private int _NDIVVALUE; public int NDIVVALUE { get { return _NDIVVALUE; } set { SetValue(ref _NDIVVALUE, value, nameof(NDIVVALUE)); } }
        private string _CRTANAME; public string CRTANAME { get { return _CRTANAME; } set { SetValue(ref _CRTANAME, value, nameof(CRTANAME)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// DSETUPDATE is the only date and is non-nullable, so an unset value reads
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DSETUPDATE; public DateTime DSETUPDATE { get { return _DSETUPDATE; } set { SetValue(ref _DSETUPDATE, value, nameof(DSETUPDATE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        /// <summary>
        /// The client address members (three address lines, city, state, country and
        /// CCLIENTCITYPIN) are separate strings; nothing here joins them into one address.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        /// <summary>
        /// CCLIENTCITYPIN, CCLIENTTELEPHONENO and CCLIENTFAXNO are strings, so leading zeros and
        /// separators stay as supplied.
        /// </summary>
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// INDEX and SPECIALINDEXFORSORT are ints with no logic attached. Both read zero until set,
        /// so rows that were never given a value all tie at zero under any sort on them.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private int _SPECIALINDEXFORSORT; public int SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
    }
}
