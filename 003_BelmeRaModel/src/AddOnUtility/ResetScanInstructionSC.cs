/*
 * One scanned instruction that can be reset: file type, date, serial and slip numbers, status,
 * file size and pages. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Each row carries a text and a number form of the file type and of the serial number. The
    /// setters never copy one form into the other, so whoever fills a row must set both forms that
    /// are later read.
    /// </summary>
    public class ResetScanInstructionSC : ModelBase<ResetScanInstructionSC>
    {
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        /// <summary>
        /// Nullable, so a row without an instruction date holds null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _DINSTDATE; public DateTime? DINSTDATE { get { return _DINSTDATE; } set { SetValue(ref _DINSTDATE, value, nameof(DINSTDATE)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        /// <summary>
        /// Held as long, unlike the int file size and page count, so serial values above
        /// 2,147,483,647 fit here.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        /// <summary>
        /// An int, so a size above 2,147,483,647 cannot be stored; this class does not fix the unit
        /// of the size.
        /// </summary>
        private int _NFILESIZE; public int NFILESIZE { get { return _NFILESIZE; } set { SetValue(ref _NFILESIZE, value, nameof(NFILESIZE)); } }
        private int _NPAGES; public int NPAGES { get { return _NPAGES; } set { SetValue(ref _NPAGES, value, nameof(NPAGES)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// Both ends of the range are nullable and no setter compares them, so a from-date later
        /// than the to-date is accepted here.
        /// </summary>
        private DateTime? _DFROMDATE; public DateTime? DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime? _DTODATE; public DateTime? DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
    }
}
