/*
 * One row of a report as ReportImpExpBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type listing a file description, a file type, a file code and two option columns, all
    /// strings.
    /// </summary>
    public class ReportListImportExportSC : ModelBase<ReportListImportExportSC>
    {
        private string _CFILEDESCRIPTION; public string CFILEDESCRIPTION { get { return _CFILEDESCRIPTION; } set { SetValue(ref _CFILEDESCRIPTION, value, nameof(CFILEDESCRIPTION)); } }
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        /// <summary>
        /// COPTION and COPTION1 are separate strings; nothing here relates or checks one against
        /// the other.
        /// </summary>
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _COPTION1; public string COPTION1 { get { return _COPTION1; } set { SetValue(ref _COPTION1, value, nameof(COPTION1)); } }
        private string _CFILECODE; public string CFILECODE { get { return _CFILECODE; } set { SetValue(ref _CFILECODE, value, nameof(CFILECODE)); } }
    }
}
