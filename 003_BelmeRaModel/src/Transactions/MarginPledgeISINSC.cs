/*
 * One ISIN line of a margin pledge request.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one ISIN line through the SetValue pattern, with column constants for ten of its
    /// thirteen members.
    /// </summary>
    public class MarginPledgeISINSC : ModelBase<MarginPledgeISINSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// NQUANTITY is nullable while CLRATE and NPLEDGEVALUE are not. NQUANTITY * CLRATE yields
        /// null when the quantity is null, and storing it in NPLEDGEVALUE requires a null check or
        /// ??.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// NPLEDGEVALUE and CEXCHANGEDID have no column constant below, and neither does
        /// CIdentifier.
        /// </summary>
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private double _CLRATE; public double CLRATE { get { return _CLRATE; } set { SetValue(ref _CLRATE, value, nameof(CLRATE)); } }
        private string _CEXCHANGEDID; public string CEXCHANGEDID { get { return _CEXCHANGEDID; } set { SetValue(ref _CEXCHANGEDID, value, nameof(CEXCHANGEDID)); } }
        /// <summary>
        /// NCCID is int, while the other identifiers around it (CUCC, CCMID, CTMID) are strings. A
        /// leading zero in its source value is therefore not kept.
        /// </summary>
        private int _NCCID; public int NCCID { get { return _NCCID; } set { SetValue(ref _NCCID, value, nameof(NCCID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private string _CIdentifier; public string CIdentifier { get { return _CIdentifier; } set { SetValue(ref _CIdentifier, value, nameof(CIdentifier)); } }

        // Column names of the result set these members are read from.
        public const string CISINCODEColumn = "CISINCODE";
        /// <summary>
        /// These constants follow the same rule as the other classes: each value matches its
        /// member's name.
        /// </summary>
        public const string NQUANTITYColumn = "NQUANTITY";
        public const string CISINSHORTNAMEColumn = "CISINSHORTNAME";
        public const string NSUBTRANSACTIONColumn = "NSUBTRANSACTION";
        public const string CLRATEColumn = "CLRATE";
        public const string NCCIDColumn = "NCCID";
        public const string CUCCColumn = "CUCC";
        public const string CSEGMENTCODEColumn = "CSEGMENTCODE";
        public const string CCMIDColumn = "CCMID";
        public const string CTMIDColumn = "CTMID";
    }
}
