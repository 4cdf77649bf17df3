/*
 * A bulk change of fee values under one fees main code: the new fixed, minimum, maximum,
 * percentage and per-certificate values, each with the flag saying whether it changes, and
 * the cut-off date.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Each new fee value has its own string flag: fixed amount, free instructions, maximum,
    /// minimum, percentage and per certificate. The amounts are all plain doubles. An amount left
    /// unset reads 0, so a reader needs the flag to tell "change to 0" from "not given".
    /// </summary>
    public class BulkModFeesCodeSC : ModelBase<BulkModFeesCodeSC>
    {
        private string _CAPPLYTOALL; public string CAPPLYTOALL { get { return _CAPPLYTOALL; } set { SetValue(ref _CAPPLYTOALL, value, nameof(CAPPLYTOALL)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        /// <summary>
        /// These flags are strings, and this class does not check them against their amounts.
        /// </summary>
        private string _CFIXEDAMOUNTFLAG; public string CFIXEDAMOUNTFLAG { get { return _CFIXEDAMOUNTFLAG; } set { SetValue(ref _CFIXEDAMOUNTFLAG, value, nameof(CFIXEDAMOUNTFLAG)); } }
        private string _CFREEINSTRUCTIONSFLAG; public string CFREEINSTRUCTIONSFLAG { get { return _CFREEINSTRUCTIONSFLAG; } set { SetValue(ref _CFREEINSTRUCTIONSFLAG, value, nameof(CFREEINSTRUCTIONSFLAG)); } }
        private string _CMAXIMUMFLAG; public string CMAXIMUMFLAG { get { return _CMAXIMUMFLAG; } set { SetValue(ref _CMAXIMUMFLAG, value, nameof(CMAXIMUMFLAG)); } }
        private string _CMINIMUMFLAG; public string CMINIMUMFLAG { get { return _CMINIMUMFLAG; } set { SetValue(ref _CMINIMUMFLAG, value, nameof(CMINIMUMFLAG)); } }
        /// <summary>
        /// COPTION is stored as given; this class defines no set of allowed values for it.
        /// </summary>
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CPERCENTAGEFLAG; public string CPERCENTAGEFLAG { get { return _CPERCENTAGEFLAG; } set { SetValue(ref _CPERCENTAGEFLAG, value, nameof(CPERCENTAGEFLAG)); } }
        private string _CPERCERTIFICATEFLAG; public string CPERCERTIFICATEFLAG { get { return _CPERCERTIFICATEFLAG; } set { SetValue(ref _CPERCERTIFICATEFLAG, value, nameof(CPERCERTIFICATEFLAG)); } }
        /// <summary>
        /// The cut-off date is non-nullable and reads DateTime.MinValue if never set.
        /// </summary>
        private DateTime _DCUTOFFDATE; public DateTime DCUTOFFDATE { get { return _DCUTOFFDATE; } set { SetValue(ref _DCUTOFFDATE, value, nameof(DCUTOFFDATE)); } }
        /// <summary>
        /// The fees code is a double, not an integer type. Code that compares it to integer fee
        /// codes must convert it.
        /// </summary>
        private double _NFEESCODE; public double NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        /// <summary>
        /// The firm number is a short here, while BulkModFeesDtlsSC uses an int. Copying from this
        /// class to that one widens implicitly. Copying the other way needs a cast, and any value
        /// above 32,767 overflows the short.
        /// </summary>
        private short _NFIRMNUMBER; public short NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private double _NFIXEDAMOUNT; public double NFIXEDAMOUNT { get { return _NFIXEDAMOUNT; } set { SetValue(ref _NFIXEDAMOUNT, value, nameof(NFIXEDAMOUNT)); } }
        private double _NFREEINSTRUCTIONS; public double NFREEINSTRUCTIONS { get { return _NFREEINSTRUCTIONS; } set { SetValue(ref _NFREEINSTRUCTIONS, value, nameof(NFREEINSTRUCTIONS)); } }
        private double _NMAXIMUM; public double NMAXIMUM { get { return _NMAXIMUM; } set { SetValue(ref _NMAXIMUM, value, nameof(NMAXIMUM)); } }
        private double _NMINIMUM; public double NMINIMUM { get { return _NMINIMUM; } set { SetValue(ref _NMINIMUM, value, nameof(NMINIMUM)); } }
        private double _NPERCENTAGE; public double NPERCENTAGE { get { return _NPERCENTAGE; } set { SetValue(ref _NPERCENTAGE, value, nameof(NPERCENTAGE)); } }
        private double _NPERCERTIFICATE; public double NPERCERTIFICATE { get { return _NPERCERTIFICATE; } set { SetValue(ref _NPERCERTIFICATE, value, nameof(NPERCERTIFICATE)); } }
    }
}
