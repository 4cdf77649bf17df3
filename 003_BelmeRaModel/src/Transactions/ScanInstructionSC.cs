/*
 * One scanned instruction slip.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds a slip's scanned content in the same SetValue-backed shape. It includes the lower-case
    /// members nfilesize and nmaxbatch, which must be referenced with that exact case.
    /// </summary>
    public class ScanInstructionSC : ModelBase<ScanInstructionSC>
    {
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CSCAN; public string CSCAN { get { return _CSCAN; } set { SetValue(ref _CSCAN, value, nameof(CSCAN)); } }
        private int _NPAGES; public int NPAGES { get { return _NPAGES; } set { SetValue(ref _NPAGES, value, nameof(NPAGES)); } }
        /// <summary>
        /// The getter returns the stored array reference itself, not a copy. Writing into the
        /// returned array changes the bytes held by this instance, and an unset image reads null.
        /// </summary>
        private byte[] _CSCANIMAGEBYTE; public byte[] CSCANIMAGEBYTE { get { return _CSCANIMAGEBYTE; } set { SetValue(ref _CSCANIMAGEBYTE, value, nameof(CSCANIMAGEBYTE)); } }
        private string _CSCANFILENAME; public string CSCANFILENAME { get { return _CSCANFILENAME; } set { SetValue(ref _CSCANFILENAME, value, nameof(CSCANFILENAME)); } }
        /// <summary>
        /// The file type appears twice, as text in CFILETYPE and as an int in NFILETYPE. Each is
        /// assigned on its own, so this class does not keep them consistent.
        /// </summary>
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        /// <summary>
        /// nfilesize and nmaxbatch are long, so values above int.MaxValue (2,147,483,647) fit
        /// without overflow.
        /// </summary>
        private long _nfilesize; public long nfilesize { get { return _nfilesize; } set { SetValue(ref _nfilesize, value, nameof(nfilesize)); } }
        private long _nmaxbatch; public long nmaxbatch { get { return _nmaxbatch; } set { SetValue(ref _nmaxbatch, value, nameof(nmaxbatch)); } }
    }
}
