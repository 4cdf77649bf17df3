/*
 * One POA of the POA register, numbered in report order: client and holders, POA ids and dates, branch and family, POA address, maker and checker.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Flat row for one POA, carrying holder names, POA identifiers, an effective window, branch
    /// and family, a POA address block and the maker and checker names. Each setter hands the value
    /// and its name to SetValue, and the class holds no logic. The three POA dates are nullable,
    /// and nothing here checks that deffectivefromdate precedes deffectiveenddate. Mixed-case
    /// properties such as ldclientcode pass that exact casing to SetValue through nameof.
    /// </summary>
    public class ReportPOARegSC : ModelBase<ReportPOARegSC>
    {
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// Three separate holder strings, any of which may be null. No holder count is stored, so a
        /// count must come from which of them are set.
        /// </summary>
        private string _CFIRSTHOLDER; public string CFIRSTHOLDER { get { return _CFIRSTHOLDER; } set { SetValue(ref _CFIRSTHOLDER, value, nameof(CFIRSTHOLDER)); } }
        private string _CSECONDHOLDER; public string CSECONDHOLDER { get { return _CSECONDHOLDER; } set { SetValue(ref _CSECONDHOLDER, value, nameof(CSECONDHOLDER)); } }
        private string _CTHIRDHOLDER; public string CTHIRDHOLDER { get { return _CTHIRDHOLDER; } set { SetValue(ref _CTHIRDHOLDER, value, nameof(CTHIRDHOLDER)); } }
        /// <summary>
        /// Comparisons involving a null date are false both ways. For example, DPOASETUPDATE &lt;
        /// deffectivefromdate is false whenever either value is null.
        /// </summary>
        private DateTime? _DPOASETUPDATE; public DateTime? DPOASETUPDATE { get { return _DPOASETUPDATE; } set { SetValue(ref _DPOASETUPDATE, value, nameof(DPOASETUPDATE)); } }
        private DateTime? _deffectivefromdate; public DateTime? deffectivefromdate { get { return _deffectivefromdate; } set { SetValue(ref _deffectivefromdate, value, nameof(deffectivefromdate)); } }
        private DateTime? _deffectiveenddate; public DateTime? deffectiveenddate { get { return _deffectiveenddate; } set { SetValue(ref _deffectiveenddate, value, nameof(deffectiveenddate)); } }
        /// <summary>
        /// CPOAID and CMASTERPOAID are independent strings; the class does not link them or require
        /// either one.
        /// </summary>
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// These flags are text, so tests on them are string comparisons in which case and spacing
        /// matter.
        /// </summary>
        private string _CPOATOOPERATEACCOUNT; public string CPOATOOPERATEACCOUNT { get { return _CPOATOOPERATEACCOUNT; } set { SetValue(ref _CPOATOOPERATEACCOUNT, value, nameof(CPOATOOPERATEACCOUNT)); } }
        private string _CGPABPAFLAG; public string CGPABPAFLAG { get { return _CGPABPAFLAG; } set { SetValue(ref _CGPABPAFLAG, value, nameof(CGPABPAFLAG)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        /// <summary>
        /// The POA address parts are separate strings in the same shape as a client address, and
        /// nothing joins them here.
        /// </summary>
        private string _CPOAADDRESS1; public string CPOAADDRESS1 { get { return _CPOAADDRESS1; } set { SetValue(ref _CPOAADDRESS1, value, nameof(CPOAADDRESS1)); } }
        private string _CPOAADDRESS2; public string CPOAADDRESS2 { get { return _CPOAADDRESS2; } set { SetValue(ref _CPOAADDRESS2, value, nameof(CPOAADDRESS2)); } }
        private string _CPOAADDRESS3; public string CPOAADDRESS3 { get { return _CPOAADDRESS3; } set { SetValue(ref _CPOAADDRESS3, value, nameof(CPOAADDRESS3)); } }
        private string _CPOACITY; public string CPOACITY { get { return _CPOACITY; } set { SetValue(ref _CPOACITY, value, nameof(CPOACITY)); } }
        private string _CPOASTATE; public string CPOASTATE { get { return _CPOASTATE; } set { SetValue(ref _CPOASTATE, value, nameof(CPOASTATE)); } }
        private string _CPOACOUNTRY; public string CPOACOUNTRY { get { return _CPOACOUNTRY; } set { SetValue(ref _CPOACOUNTRY, value, nameof(CPOACOUNTRY)); } }
        private string _CPOAPIN; public string CPOAPIN { get { return _CPOAPIN; } set { SetValue(ref _CPOAPIN, value, nameof(CPOAPIN)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// CMAKER and CCHECKER are two independent strings, and the class sets no rule between
        /// them.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// Lower-case name, passed to SetValue in that exact casing, unlike CLDCLIENTCODE in
        /// ReportHoldingSC.
        /// </summary>
        private string _ldclientcode; public string ldclientcode { get { return _ldclientcode; } set { SetValue(ref _ldclientcode, value, nameof(ldclientcode)); } }
    }
}
