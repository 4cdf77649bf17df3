/*
 * One row of a report as InstructionScanImageReportBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one scanned page of an instruction: firm and serial numbers, slip number, client BO id
    /// and name, the file bytes, name, type and size, page number, scan type, a status flag and a
    /// CDSL-upload value. Each is set through the base SetValue with its name.
    /// </summary>
    public class InstructionScanImageSC : ModelBase<InstructionScanImageSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The getter returns the same byte array the field holds. Changing its contents in place
        /// alters the row without going through the setter or SetValue.
        /// </summary>
        private byte[] _FILEIMAGE; public byte[] FILEIMAGE { get { return _FILEIMAGE; } set { SetValue(ref _FILEIMAGE, value, nameof(FILEIMAGE)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        /// <summary>
        /// NPAGENO is an int that defaults to 0 when not filled.
        /// </summary>
        private int _NPAGENO; public int NPAGENO { get { return _NPAGENO; } set { SetValue(ref _NPAGENO, value, nameof(NPAGENO)); } }
        private string _CSCANTYPE; public string CSCANTYPE { get { return _CSCANTYPE; } set { SetValue(ref _CSCANTYPE, value, nameof(CSCANTYPE)); } }
        private string _CCDSLUPLOADS; public string CCDSLUPLOADS { get { return _CCDSLUPLOADS; } set { SetValue(ref _CCDSLUPLOADS, value, nameof(CCDSLUPLOADS)); } }
        /// <summary>
        /// CFILETYPE is a string, while InstructionScanImageParamSC's nFiletype is an int. Matching
        /// a row against that filter needs a conversion.
        /// </summary>
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        /// <summary>
        /// NFILESIZE is stored on its own, and nothing ties it to FILEIMAGE.Length.
        /// </summary>
        private int _NFILESIZE; public int NFILESIZE { get { return _NFILESIZE; } set { SetValue(ref _NFILESIZE, value, nameof(NFILESIZE)); } }
    }
}
