/*
 * One row of a report as ReportAgeingAnalysisBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type with CDRFNUMBER and NDRNNUMBER identifiers, client and instrument columns, NRTAID
    /// and its name, a quantity with CALLQTYFLAG, lock-in columns, CMFTYPE with NMFAMOUNT, remarks,
    /// and maker and checker names.
    /// </summary>
    public class ReportRestatAgeingSC : ModelBase<ReportRestatAgeingSC>
    {
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private long _NDRNNUMBER; public long NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// DDRNSETUPDATE is non-nullable, and unlike ReportRematAgeingSC this row has no nullable
        /// date, so an unset date reads DateTime.MinValue.
        /// </summary>
        private DateTime _DDRNSETUPDATE; public DateTime DDRNSETUPDATE { get { return _DDRNSETUPDATE; } set { SetValue(ref _DDRNSETUPDATE, value, nameof(DDRNSETUPDATE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        /// <summary>
        /// CALLQTYFLAG is text stored beside NQUANTITY; the type does not derive one from the
        /// other.
        /// </summary>
        private string _CALLQTYFLAG; public string CALLQTYFLAG { get { return _CALLQTYFLAG; } set { SetValue(ref _CALLQTYFLAG, value, nameof(CALLQTYFLAG)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// CLOCKINSTATUS, CLOCKINID and NLOCKINCODE hold lock-in data as two strings and an int,
        /// each set separately.
        /// </summary>
        private string _CLOCKINSTATUS; public string CLOCKINSTATUS { get { return _CLOCKINSTATUS; } set { SetValue(ref _CLOCKINSTATUS, value, nameof(CLOCKINSTATUS)); } }
        private string _CLOCKINID; public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value, nameof(CLOCKINID)); } }
        private int _NLOCKINCODE; public int NLOCKINCODE { get { return _NLOCKINCODE; } set { SetValue(ref _NLOCKINCODE, value, nameof(NLOCKINCODE)); } }
        /// <summary>
        /// DLOCKINRELEASEDATE is non-nullable, so a row with no release date reads
        /// DateTime.MinValue. A test such as DLOCKINRELEASEDATE &lt;= DateTime.Today is then true
        /// for that row.
        /// </summary>
        private DateTime _DLOCKINRELEASEDATE; public DateTime DLOCKINRELEASEDATE { get { return _DLOCKINRELEASEDATE; } set { SetValue(ref _DLOCKINRELEASEDATE, value, nameof(DLOCKINRELEASEDATE)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// NMFAMOUNT is a double, so sums are binary-rounded: 0.1 + 0.2 gives 0.30000000000000004
        /// rather than exactly 0.3.
        /// </summary>
        private string _CMFTYPE; public string CMFTYPE { get { return _CMFTYPE; } set { SetValue(ref _CMFTYPE, value, nameof(CMFTYPE)); } }
        private double _NMFAMOUNT; public double NMFAMOUNT { get { return _NMFAMOUNT; } set { SetValue(ref _NMFAMOUNT, value, nameof(NMFAMOUNT)); } }
        /// <summary>
        /// CMAKER and CCHECKER are two free text columns with no check between them.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
    }
}
