/*
 * A request to delete the second or third holder (or first holder) of an account: per
 * holder the deletion flag, reason code and date of death, with the remaining names.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The per-holder fields come in three parallel sets named FH, SH and TH. Each set has a long
    /// deletion flag, a string reason code and a DateTime death date, and each field is set
    /// independently.
    /// </summary>
    public class BOHolderDelParamSC : ModelBase<BOHolderDelParamSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// Only the second and third names, CCLIENTNAME2 and CCLIENTNAME3, are held here.
        /// </summary>
        private string _CCLIENTNAME2; public string CCLIENTNAME2 { get { return _CCLIENTNAME2; } set { SetValue(ref _CCLIENTNAME2, value, nameof(CCLIENTNAME2)); } }
        private string _CCLIENTNAME3; public string CCLIENTNAME3 { get { return _CCLIENTNAME3; } set { SetValue(ref _CCLIENTNAME3, value, nameof(CCLIENTNAME3)); } }
        /// <summary>
        /// The reason codes are strings, one per holder set. An unset code is null.
        /// </summary>
        private string _CFHREASONCODE; public string CFHREASONCODE { get { return _CFHREASONCODE; } set { SetValue(ref _CFHREASONCODE, value, nameof(CFHREASONCODE)); } }
        private string _CSHREASONCODE; public string CSHREASONCODE { get { return _CSHREASONCODE; } set { SetValue(ref _CSHREASONCODE, value, nameof(CSHREASONCODE)); } }
        private string _CTHREASONCODE; public string CTHREASONCODE { get { return _CTHREASONCODE; } set { SetValue(ref _CTHREASONCODE, value, nameof(CTHREASONCODE)); } }
        /// <summary>
        /// The death dates are non-nullable DateTime. A holder set with no date still carries
        /// DateTime.MinValue (1 January 0001), so the date alone cannot show that none was given.
        /// </summary>
        private DateTime _DTFHDEATHDATE; public DateTime DTFHDEATHDATE { get { return _DTFHDEATHDATE; } set { SetValue(ref _DTFHDEATHDATE, value, nameof(DTFHDEATHDATE)); } }
        private DateTime _DTSHDEATHDATE; public DateTime DTSHDEATHDATE { get { return _DTSHDEATHDATE; } set { SetValue(ref _DTSHDEATHDATE, value, nameof(DTSHDEATHDATE)); } }
        private DateTime _DTTHDEATHDATE; public DateTime DTTHDEATHDATE { get { return _DTTHDEATHDATE; } set { SetValue(ref _DTTHDEATHDATE, value, nameof(DTTHDEATHDATE)); } }
        /// <summary>
        /// The deletion flags are long and read 0 until set.
        /// </summary>
        private long _NFHDELETIONFLAG; public long NFHDELETIONFLAG { get { return _NFHDELETIONFLAG; } set { SetValue(ref _NFHDELETIONFLAG, value, nameof(NFHDELETIONFLAG)); } }
        /// <summary>
        /// The firm number is long here but int in the other classes of this folder. Copying it
        /// into those fields needs an explicit narrowing cast.
        /// </summary>
        private long _NFIRMNUMBER; public long NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NSHDELETIONFLAG; public long NSHDELETIONFLAG { get { return _NSHDELETIONFLAG; } set { SetValue(ref _NSHDELETIONFLAG, value, nameof(NSHDELETIONFLAG)); } }
        private long _NTHDELETIONFLAG; public long NTHDELETIONFLAG { get { return _NTHDELETIONFLAG; } set { SetValue(ref _NTHDELETIONFLAG, value, nameof(NTHDELETIONFLAG)); } }
    }
}
