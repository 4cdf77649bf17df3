/*
 * One row of a report as ReportDigitalStatusBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for the digital status report. It derives from
    /// ModelBase&lt;ReportDigitalStatusSC&gt; and sets every field, including the two byte arrays,
    /// through the inherited SetValue.
    /// </summary>
    public class ReportDigitalStatusSC : ModelBase<ReportDigitalStatusSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// DIMPORTDATE is non-nullable, so an unset import date reads DateTime.MinValue.
        /// </summary>
        private DateTime _DIMPORTDATE; public DateTime DIMPORTDATE { get { return _DIMPORTDATE; } set { SetValue(ref _DIMPORTDATE, value, nameof(DIMPORTDATE)); } }
        /// <summary>
        /// The file type is held twice: as text in CFILETYPE and as a number in NFILETYPE, which is
        /// an int like nFiletype on ReportDigitalStatusParamSC. The class keeps the two
        /// independent.
        /// </summary>
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        private string _CIMPORTFILENAME; public string CIMPORTFILENAME { get { return _CIMPORTFILENAME; } set { SetValue(ref _CIMPORTFILENAME, value, nameof(CIMPORTFILENAME)); } }
        private string _CSIGNFILENAME; public string CSIGNFILENAME { get { return _CSIGNFILENAME; } set { SetValue(ref _CSIGNFILENAME, value, nameof(CSIGNFILENAME)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private string _CIMPEXPFLAG; public string CIMPEXPFLAG { get { return _CIMPEXPFLAG; } set { SetValue(ref _CIMPEXPFLAG, value, nameof(CIMPEXPFLAG)); } }
        /// <summary>
        /// NNOOFRECORDS is int and defaults to 0. This class does not check it against the stored
        /// file contents.
        /// </summary>
        private int _NNOOFRECORDS; public int NNOOFRECORDS { get { return _NNOOFRECORDS; } set { SetValue(ref _NNOOFRECORDS, value, nameof(NNOOFRECORDS)); } }
        /// <summary>
        /// CIMPEXPTIME is a string, not a DateTime, so it compares as text and is kept apart from
        /// DIMPORTDATE.
        /// </summary>
        private string _CIMPEXPTIME; public string CIMPEXPTIME { get { return _CIMPEXPTIME; } set { SetValue(ref _CIMPEXPTIME, value, nameof(CIMPEXPTIME)); } }
        private string _CIMPEXPSTATUS; public string CIMPEXPSTATUS { get { return _CIMPEXPSTATUS; } set { SetValue(ref _CIMPEXPSTATUS, value, nameof(CIMPEXPSTATUS)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        /// <summary>
        /// FILEIMAGE and SIGNIMAGE hold raw bytes as byte[] and are null until set.
        /// </summary>
        private byte[] _FILEIMAGE; public byte[] FILEIMAGE { get { return _FILEIMAGE; } set { SetValue(ref _FILEIMAGE, value, nameof(FILEIMAGE)); } }
        private byte[] _SIGNIMAGE; public byte[] SIGNIMAGE { get { return _SIGNIMAGE; } set { SetValue(ref _SIGNIMAGE, value, nameof(SIGNIMAGE)); } }
        /// <summary>
        /// CDIGICERTIFICATE is kept as a string, separate from the byte arrays above.
        /// </summary>
        private string _CDIGICERTIFICATE; public string CDIGICERTIFICATE { get { return _CDIGICERTIFICATE; } set { SetValue(ref _CDIGICERTIFICATE, value, nameof(CDIGICERTIFICATE)); } }
    }
}
