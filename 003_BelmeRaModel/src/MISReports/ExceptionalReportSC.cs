/*
 * One row of a report as ExceptionReportBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one client row of the exceptional report. It carries the BO id and name, paired codes
    /// and names for branch, family and sub-family, a group code, a status description, one double,
    /// the LD client code, the account-open and transaction dates, the postal and contact details,
    /// and the PAN. Every property is a plain value set through the base SetValue with its own
    /// name. The class does no formatting or joining, so building an address line or a display name
    /// is left to whoever reads the row.
    /// </summary>
    public class ExceptionalReportSC : ModelBase<ExceptionalReportSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// This class names the client's name CLIENTNAME, while the other row classes use
        /// CCLIENTNAME. Any binding or mapping by name must use this spelling here.
        /// </summary>
        private string _CLIENTNAME; public string CLIENTNAME { get { return _CLIENTNAME; } set { SetValue(ref _CLIENTNAME, value, nameof(CLIENTNAME)); } }
        /// <summary>
        /// Each code and name pair (branch, family, sub-family) is stored separately, and nothing
        /// checks that a name matches its code.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CSUBFAMILYCODE; public string CSUBFAMILYCODE { get { return _CSUBFAMILYCODE; } set { SetValue(ref _CSUBFAMILYCODE, value, nameof(CSUBFAMILYCODE)); } }
        private string _CSUBFAMILYNAME; public string CSUBFAMILYNAME { get { return _CSUBFAMILYNAME; } set { SetValue(ref _CSUBFAMILYNAME, value, nameof(CSUBFAMILYNAME)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        /// <summary>
        /// nEXTRADETAILS is a double that defaults to 0, and its mixed-case name is passed to
        /// SetValue as written.
        /// </summary>
        private double _nEXTRADETAILS; public double nEXTRADETAILS { get { return _nEXTRADETAILS; } set { SetValue(ref _nEXTRADETAILS, value, nameof(nEXTRADETAILS)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// DACOPENDATE and DTRANDATE below are non-nullable DateTimes. An unfilled row reads
        /// DateTime.MinValue for both.
        /// </summary>
        private DateTime _DACOPENDATE; public DateTime DACOPENDATE { get { return _DACOPENDATE; } set { SetValue(ref _DACOPENDATE, value, nameof(DACOPENDATE)); } }
        /// <summary>
        /// The three address lines are independent strings, and any of them may be null. A consumer
        /// that concatenates them has to skip nulls itself.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        /// <summary>
        /// CCLIENTPINCODE is a string, so leading zeros survive: "011000" stays as written. As a
        /// number it would become 11000.
        /// </summary>
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        /// <summary>
        /// Telephone, fax and email are held as free text with no format check in this class.
        /// </summary>
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private DateTime _DTRANDATE; public DateTime DTRANDATE { get { return _DTRANDATE; } set { SetValue(ref _DTRANDATE, value, nameof(DTRANDATE)); } }
    }
}
