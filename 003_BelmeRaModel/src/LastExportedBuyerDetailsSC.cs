/*
 * One past export of buyer details, as the import-export log holds it.
 */
using System;

namespace BelmeRa.Model
{
    /// <summary>
    /// Pure data: no member derives one value from another, so the file name, directory, type and
    /// code are stored side by side and nothing here combines CFILEDIR with CFILENAME.
    /// </summary>
    public class LastExportedBuyerDetailsSC : ModelBase<LastExportedBuyerDetailsSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CFILEDESCRIPTION; public string CFILEDESCRIPTION { get { return _CFILEDESCRIPTION; } set { SetValue(ref _CFILEDESCRIPTION, value, nameof(CFILEDESCRIPTION)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        private string _CFILEDIR; public string CFILEDIR { get { return _CFILEDIR; } set { SetValue(ref _CFILEDIR, value, nameof(CFILEDIR)); } }
        private string _CUSERNAME; public string CUSERNAME { get { return _CUSERNAME; } set { SetValue(ref _CUSERNAME, value, nameof(CUSERNAME)); } }
        /// <summary>
        /// The import-export date and time are two separate strings, while DFILEDATE and
        /// DFILEDATEFROM below are DateTime values. Because the two pairs use different types,
        /// matching them needs a conversion outside this class.
        /// </summary>
        private string _CIMPEXPDATE; public string CIMPEXPDATE { get { return _CIMPEXPDATE; } set { SetValue(ref _CIMPEXPDATE, value, nameof(CIMPEXPDATE)); } }
        private string _CIMPEXPTIME; public string CIMPEXPTIME { get { return _CIMPEXPTIME; } set { SetValue(ref _CIMPEXPTIME, value, nameof(CIMPEXPTIME)); } }
        /// <summary>
        /// NNOOFRECORDS is an int and stays 0 if the log row is read without it.
        /// </summary>
        private int _NNOOFRECORDS; public int NNOOFRECORDS { get { return _NNOOFRECORDS; } set { SetValue(ref _NNOOFRECORDS, value, nameof(NNOOFRECORDS)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CIMPEXPSTATUS; public string CIMPEXPSTATUS { get { return _CIMPEXPSTATUS; } set { SetValue(ref _CIMPEXPSTATUS, value, nameof(CIMPEXPSTATUS)); } }
        private string _CFILECODE; public string CFILECODE { get { return _CFILECODE; } set { SetValue(ref _CFILECODE, value, nameof(CFILECODE)); } }
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue, not null, so a check for a missing date
        /// must compare against that value.
        /// </summary>
        private DateTime _DFILEDATE; public DateTime DFILEDATE { get { return _DFILEDATE; } set { SetValue(ref _DFILEDATE, value, nameof(DFILEDATE)); } }
        private DateTime _DFILEDATEFROM; public DateTime DFILEDATEFROM { get { return _DFILEDATEFROM; } set { SetValue(ref _DFILEDATEFROM, value, nameof(DFILEDATEFROM)); } }
        private string _CFILETIME; public string CFILETIME { get { return _CFILETIME; } set { SetValue(ref _CFILETIME, value, nameof(CFILETIME)); } }
        /// <summary>
        /// CAUTOIMPORT is a string rather than a bool, so its values are whatever text the filler
        /// writes and comparisons must match that text exactly.
        /// </summary>
        private string _CAUTOIMPORT; public string CAUTOIMPORT { get { return _CAUTOIMPORT; } set { SetValue(ref _CAUTOIMPORT, value, nameof(CAUTOIMPORT)); } }
        private string _CSLIPNUMBERS; public string CSLIPNUMBERS { get { return _CSLIPNUMBERS; } set { SetValue(ref _CSLIPNUMBERS, value, nameof(CSLIPNUMBERS)); } }
        /// <summary>
        /// NDPID is an int, defaulting to 0 when not assigned.
        /// </summary>
        private int _NDPID; public int NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
    }
}
