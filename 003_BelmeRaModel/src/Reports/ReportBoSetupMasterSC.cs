/*
 * One client of the BO setup report (or one DP status of its status list): codes, names, PAN,
 * opening and closing dates, joint holder flag, contact details, and the group and sort keys the
 * report is grouped and ordered by.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Any property a row never sets keeps its default. That is null for the strings and the
    /// nullable dates, 0 for INDEX, and DateTime.MinValue for DACCOUNTOPENINGDATE.
    /// </summary>
    public class ReportBoSetupMasterSC : ModelBase<ReportBoSetupMasterSC>
    {
        private string _CDPSTATUS; public string CDPSTATUS { get { return _CDPSTATUS; } set { SetValue(ref _CDPSTATUS, value, nameof(CDPSTATUS)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        /// <summary>
        /// INDEX is an int and SPECIALINDEXFORSORT a string, so they order differently: as strings
        /// "10" comes before "9", while as ints 9 comes before 10.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private string _SPECIALINDEXFORSORT; public string SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
        private string _CCLIENTCODE; public string CCLIENTCODE { get { return _CCLIENTCODE; } set { SetValue(ref _CCLIENTCODE, value, nameof(CCLIENTCODE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        /// <summary>
        /// The opening date is non-nullable, while the closing date and the date of birth are
        /// nullable, so only those two can be null.
        /// </summary>
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private DateTime? _DACCOUNTCLOSINGDATE; public DateTime? DACCOUNTCLOSINGDATE { get { return _DACCOUNTCLOSINGDATE; } set { SetValue(ref _DACCOUNTCLOSINGDATE, value, nameof(DACCOUNTCLOSINGDATE)); } }
        private string _CSHFIRSTNAME; public string CSHFIRSTNAME { get { return _CSHFIRSTNAME; } set { SetValue(ref _CSHFIRSTNAME, value, nameof(CSHFIRSTNAME)); } }
        /// <summary>
        /// CJOINTHOLDER is a string flag, not a bool, so any value, null included, can be stored.
        /// </summary>
        private string _CJOINTHOLDER; public string CJOINTHOLDER { get { return _CJOINTHOLDER; } set { SetValue(ref _CJOINTHOLDER, value, nameof(CJOINTHOLDER)); } }
        /// <summary>
        /// CCLIENTSTATUS is separate from CDPSTATUS at the top; the class does not tie them
        /// together.
        /// </summary>
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// cmajordate is a string, not a DateTime, so it is shown as stored and any comparison on
        /// it compares text.
        /// </summary>
        private string _cmajordate; public string cmajordate { get { return _cmajordate; } set { SetValue(ref _cmajordate, value, nameof(cmajordate)); } }
        private DateTime? _ddateofbirth; public DateTime? ddateofbirth { get { return _ddateofbirth; } set { SetValue(ref _ddateofbirth, value, nameof(ddateofbirth)); } }
        /// <summary>
        /// CGroupName is mixed case, unlike its neighbours; nameof passes it to SetValue exactly as
        /// written.
        /// </summary>
        private string _CGroupName; public string CGroupName { get { return _CGroupName; } set { SetValue(ref _CGroupName, value, nameof(CGroupName)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CTELEPHONENO; public string CTELEPHONENO { get { return _CTELEPHONENO; } set { SetValue(ref _CTELEPHONENO, value, nameof(CTELEPHONENO)); } }
        /// <summary>
        /// The address and pin code are separate strings, as are the telephone and mobile numbers;
        /// the class joins none of them.
        /// </summary>
        private string _CADDRESS; public string CADDRESS { get { return _CADDRESS; } set { SetValue(ref _CADDRESS, value, nameof(CADDRESS)); } }
        private string _CPINCODE; public string CPINCODE { get { return _CPINCODE; } set { SetValue(ref _CPINCODE, value, nameof(CPINCODE)); } }
        private string _CMOBILENO; public string CMOBILENO { get { return _CMOBILENO; } set { SetValue(ref _CMOBILENO, value, nameof(CMOBILENO)); } }
        private string _CFATHERHUSBANDNAME; public string CFATHERHUSBANDNAME { get { return _CFATHERHUSBANDNAME; } set { SetValue(ref _CFATHERHUSBANDNAME, value, nameof(CFATHERHUSBANDNAME)); } }
    }
}
