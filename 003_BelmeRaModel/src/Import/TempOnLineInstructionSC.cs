/*
 * One instruction of an imported instruction file (on-market, off-market, inter-depository, early pay-in,
 * easiest): BO, serial, ISIN, quantity, counter BO or CM, slip, import status and remarks.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Lines of the different instruction files share this one shape, and nothing in it varies by
    /// file kind. Each setter goes through the inherited SetValue under its nameof name.
    /// </summary>
    public class TempOnLineInstructionSC : ImportBaseSC
    {
        /// <summary>
        /// An int, so an unset file type reads as 0.
        /// </summary>
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// A long serial number, so values beyond int.MaxValue fit.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// A non-nullable DateTime, so an instruction whose date was never set reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DINSTDATE; public DateTime DINSTDATE { get { return _DINSTDATE; } set { SetValue(ref _DINSTDATE, value, nameof(DINSTDATE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// One string holds either a counter BO or a CM id, and nothing here marks which of the two
        /// it is.
        /// </summary>
        private string _CCOUNTERBOIDCMID; public string CCOUNTERBOIDCMID { get { return _CCOUNTERBOIDCMID; } set { SetValue(ref _CCOUNTERBOIDCMID, value, nameof(CCOUNTERBOIDCMID)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
    }
}
