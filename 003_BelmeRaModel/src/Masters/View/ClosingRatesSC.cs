/*
 * One closing rate of an ISIN on an exchange: ISIN, exchange, rate and its date, with the
 * from and to dates used to read them.
 */
using System;

namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Holds one closing rate of an ISIN on an exchange together with the from and to dates used to
    /// read such rates. Each setter goes through ModelBase's SetValue with the name from nameof.
    /// </summary>
    public class ClosingRatesSC : ModelBase<ClosingRatesSC>
    {
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        /// <summary>
        /// CEXCHANGEIDNew is a separate string beside CEXCHANGEID. The class keeps no link between
        /// them, so setting one leaves the other unchanged.
        /// </summary>
        private string _CEXCHANGEIDNew; public string CEXCHANGEIDNew { get { return _CEXCHANGEIDNew; } set { SetValue(ref _CEXCHANGEIDNew, value, nameof(CEXCHANGEIDNew)); } }
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CSHORTNAME; public string CSHORTNAME { get { return _CSHORTNAME; } set { SetValue(ref _CSHORTNAME, value, nameof(CSHORTNAME)); } }
        /// <summary>
        /// DFROMDATE, DMARKETRATEASON and DTODATE are non-nullable DateTime, so an unset date reads
        /// as DateTime.MinValue. Nothing checks that the from date is not after the to date.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DMARKETRATEASON; public DateTime DMARKETRATEASON { get { return _DMARKETRATEASON; } set { SetValue(ref _DMARKETRATEASON, value, nameof(DMARKETRATEASON)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        /// <summary>
        /// NCLOSINGRATE is a double that reads as 0.0 until set, so a missing rate looks the same
        /// as a rate of zero.
        /// </summary>
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
    }
}
