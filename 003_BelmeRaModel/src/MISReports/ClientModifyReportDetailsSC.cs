/*
 * One row of a report as ClientModifyReportBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A row type of twenty properties, each a backing field set through the inherited SetValue
    /// under its nameof name. It holds no logic, so every value it carries is whatever the filling
    /// code assigned.
    /// </summary>
    public class ClientModifyReportDetailsSC : ModelBase<ClientModifyReportDetailsSC>
    {
        /// <summary>
        /// NEDITTRANNUMBER is a long, so it can hold values beyond the int range, unlike NBATCHNO,
        /// which is an int.
        /// </summary>
        private long _NEDITTRANNUMBER; public long NEDITTRANNUMBER { get { return _NEDITTRANNUMBER; } set { SetValue(ref _NEDITTRANNUMBER, value, nameof(NEDITTRANNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DUPDATEDON; public DateTime DUPDATEDON { get { return _DUPDATEDON; } set { SetValue(ref _DUPDATEDON, value, nameof(DUPDATEDON)); } }
        private string _CCAPTION; public string CCAPTION { get { return _CCAPTION; } set { SetValue(ref _CCAPTION, value, nameof(CCAPTION)); } }
        /// <summary>
        /// CCAPTION, CCOLUMNVALUE and COLDVALUE are all plain strings, so values of any kind reach
        /// this row as text and compare as text, not as numbers or dates.
        /// </summary>
        private string _CCOLUMNVALUE; public string CCOLUMNVALUE { get { return _CCOLUMNVALUE; } set { SetValue(ref _CCOLUMNVALUE, value, nameof(CCOLUMNVALUE)); } }
        private string _COLDVALUE; public string COLDVALUE { get { return _COLDVALUE; } set { SetValue(ref _COLDVALUE, value, nameof(COLDVALUE)); } }
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        /// <summary>
        /// CMAKER and CCHECKER are separate strings; nothing here ties one to the other or checks
        /// them against each other.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        /// <summary>
        /// DACCOUNTOPENINGDATE, DUPDATEDON and DOB are non-nullable DateTime values, so a row where
        /// one was never set shows DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private DateTime _DOB; public DateTime DOB { get { return _DOB; } set { SetValue(ref _DOB, value, nameof(DOB)); } }
        /// <summary>
        /// DUPLOADEDON is a string, unlike the DateTime members above, so it carries no date type
        /// and sorts or compares by its text.
        /// </summary>
        private string _DUPLOADEDON; public string DUPLOADEDON { get { return _DUPLOADEDON; } set { SetValue(ref _DUPLOADEDON, value, nameof(DUPLOADEDON)); } }
    }
}
