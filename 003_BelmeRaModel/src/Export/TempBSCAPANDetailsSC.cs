/*
 * One past BSDA/PAN export (the import-export log): file, type, folder, user, date and time, record count and option.
 */
namespace BelmeRa.Model.Export
{
    /// <summary>
    /// Its ten properties have the same names and types as the first ten of
    /// CommonFileRecentExportSC, NFIRMNUMBER through COPTION. The two are separate classes, so
    /// moving a log row between them means copying each property, and this one has no status, file
    /// code or file dates.
    /// </summary>
    public class TempBSCAPANDetailsSC : ModelBase<TempBSCAPANDetailsSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CFILEDESCRIPTION; public string CFILEDESCRIPTION { get { return _CFILEDESCRIPTION; } set { SetValue(ref _CFILEDESCRIPTION, value, nameof(CFILEDESCRIPTION)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        private string _CFILEDIR; public string CFILEDIR { get { return _CFILEDIR; } set { SetValue(ref _CFILEDIR, value, nameof(CFILEDIR)); } }
        private string _CUSERNAME; public string CUSERNAME { get { return _CUSERNAME; } set { SetValue(ref _CUSERNAME, value, nameof(CUSERNAME)); } }
        /// <summary>
        /// Date and time are strings, so no format is enforced and sorting them compares text, not
        /// time.
        /// </summary>
        private string _CIMPEXPDATE; public string CIMPEXPDATE { get { return _CIMPEXPDATE; } set { SetValue(ref _CIMPEXPDATE, value, nameof(CIMPEXPDATE)); } }
        private string _CIMPEXPTIME; public string CIMPEXPTIME { get { return _CIMPEXPTIME; } set { SetValue(ref _CIMPEXPTIME, value, nameof(CIMPEXPTIME)); } }
        /// <summary>
        /// An int, so an unset count reads 0.
        /// </summary>
        private int _NNOOFRECORDS; public int NNOOFRECORDS { get { return _NNOOFRECORDS; } set { SetValue(ref _NNOOFRECORDS, value, nameof(NNOOFRECORDS)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
    }
}
