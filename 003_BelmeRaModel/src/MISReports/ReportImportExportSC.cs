/*
 * One row of a report as ReportImpExpBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for one file line: name, option, code, record count, two optional dates, user,
    /// type, status, a required date, and day and time kept as separate text columns.
    /// </summary>
    public class ReportImportExportSC : ModelBase<ReportImportExportSC>
    {
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CFILECODE; public string CFILECODE { get { return _CFILECODE; } set { SetValue(ref _CFILECODE, value, nameof(CFILECODE)); } }
        private int _NNOOFRECORDS; public int NNOOFRECORDS { get { return _NNOOFRECORDS; } set { SetValue(ref _NNOOFRECORDS, value, nameof(NNOOFRECORDS)); } }
        /// <summary>
        /// DFILEFROM and DFILEDATE are DateTime? and may be null, while DIMPEXPDATE below is
        /// non-nullable and reads DateTime.MinValue when unset.
        /// </summary>
        private DateTime? _DFILEFROM; public DateTime? DFILEFROM { get { return _DFILEFROM; } set { SetValue(ref _DFILEFROM, value, nameof(DFILEFROM)); } }
        private DateTime? _DFILEDATE; public DateTime? DFILEDATE { get { return _DFILEDATE; } set { SetValue(ref _DFILEDATE, value, nameof(DFILEDATE)); } }
        private string _CUSERNAME; public string CUSERNAME { get { return _CUSERNAME; } set { SetValue(ref _CUSERNAME, value, nameof(CUSERNAME)); } }
        private string _CTYPE; public string CTYPE { get { return _CTYPE; } set { SetValue(ref _CTYPE, value, nameof(CTYPE)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private DateTime _DIMPEXPDATE; public DateTime DIMPEXPDATE { get { return _DIMPEXPDATE; } set { SetValue(ref _DIMPEXPDATE, value, nameof(DIMPEXPDATE)); } }
        /// <summary>
        /// CDAY and CIMPEXPTIME are strings, and nothing here ties them to DIMPEXPDATE. Sorting by
        /// them sorts text, so "10:00" comes before "9:00".
        /// </summary>
        private string _CDAY; public string CDAY { get { return _CDAY; } set { SetValue(ref _CDAY, value, nameof(CDAY)); } }
        private string _CIMPEXPTIME; public string CIMPEXPTIME { get { return _CIMPEXPTIME; } set { SetValue(ref _CIMPEXPTIME, value, nameof(CIMPEXPTIME)); } }
        /// <summary>
        /// ImpExpCondition shares its name and string type with the filter property on
        /// ReportImpExpParam; this type does not copy a value between the two.
        /// </summary>
        private string _ImpExpCondition; public string ImpExpCondition { get { return _ImpExpCondition; } set { SetValue(ref _ImpExpCondition, value, nameof(ImpExpCondition)); } }
    }
}
