/*
 * One row of a report as ClientModifyReportBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one row of the client modification report. It carries the client's ids and name, the
    /// CDSL modify code and data, the old and new descriptions, and branch, family and date
    /// details. Every setter hands its private field by reference to SetValue with the property
    /// name. Until they are assigned, strings are null, ints are 0 and DateTimes are
    /// DateTime.MinValue.
    /// </summary>
    public class OnLineClientModifyReportDetailsSC : ModelBase<OnLineClientModifyReportDetailsSC>
    {
        private int _NTRANNO; public int NTRANNO { get { return _NTRANNO; } set { SetValue(ref _NTRANNO, value, nameof(NTRANNO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CCDSLDATA1 and CCDSLDATA2 are two free strings, with no link between them in this class.
        /// </summary>
        private string _CCDSLDATA1; public string CCDSLDATA1 { get { return _CCDSLDATA1; } set { SetValue(ref _CCDSLDATA1, value, nameof(CCDSLDATA1)); } }
        private string _CCDSLDATA2; public string CCDSLDATA2 { get { return _CCDSLDATA2; } set { SetValue(ref _CCDSLDATA2, value, nameof(CCDSLDATA2)); } }
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        private string _CCDSLMODIFYCODE; public string CCDSLMODIFYCODE { get { return _CCDSLMODIFYCODE; } set { SetValue(ref _CCDSLMODIFYCODE, value, nameof(CCDSLMODIFYCODE)); } }
        /// <summary>
        /// New and old descriptions are both held as assigned. The class never compares them, so a
        /// row where both read the same text is kept as is.
        /// </summary>
        private string _CNEWDESCRIPTION; public string CNEWDESCRIPTION { get { return _CNEWDESCRIPTION; } set { SetValue(ref _CNEWDESCRIPTION, value, nameof(CNEWDESCRIPTION)); } }
        private string _COLDDESCRIPTION; public string COLDDESCRIPTION { get { return _COLDDESCRIPTION; } set { SetValue(ref _COLDDESCRIPTION, value, nameof(COLDDESCRIPTION)); } }
        /// <summary>
        /// NCDSLCODE is numeric while CCDSLMODIFYCODE above is a string. They are separate fields,
        /// and neither is derived from the other.
        /// </summary>
        private int _NCDSLCODE; public int NCDSLCODE { get { return _NCDSLCODE; } set { SetValue(ref _NCDSLCODE, value, nameof(NCDSLCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// The PAN number is a plain string, with no format or length check in this class.
        /// </summary>
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        /// <summary>
        /// The opening date, DOB and transaction date are non-nullable DateTime. A missing date
        /// therefore cannot be null and stays at DateTime.MinValue if it is never assigned.
        /// </summary>
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private DateTime _DOB; public DateTime DOB { get { return _DOB; } set { SetValue(ref _DOB, value, nameof(DOB)); } }
        private DateTime _DTRANDATE; public DateTime DTRANDATE { get { return _DTRANDATE; } set { SetValue(ref _DTRANDATE, value, nameof(DTRANDATE)); } }
    }
}
