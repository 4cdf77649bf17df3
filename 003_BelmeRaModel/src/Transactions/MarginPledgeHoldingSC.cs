/*
 * One holding line of a client offered for a margin pledge.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one holding line through the SetValue pattern, with a column constant for each of its
    /// five members.
    /// </summary>
    public class MarginPledgeHoldingSC : ModelBase<MarginPledgeHoldingSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NHOLDINGQTY is nullable, so "no quantity" is kept apart from 0. Arithmetic on it is
        /// lifted: NHOLDINGQTY * NCLOSINGRATE gives null when the quantity is null, and 1250 when
        /// it is 100 and the rate is 12.5. Assigning that result to the non-nullable NVALUE needs
        /// .Value, a cast or ??.
        /// </summary>
        private double? _NHOLDINGQTY; public double? NHOLDINGQTY { get { return _NHOLDINGQTY; } set { SetValue(ref _NHOLDINGQTY, value, nameof(NHOLDINGQTY)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }

        // Column names of the result set these members are read from.
        public const string CISINCODEColumn = "CISINCODE";
        /// <summary>
        /// Every member of this class has a constant, and each value equals the member's name.
        /// </summary>
        public const string CISINSHORTNAMEColumn = "CISINSHORTNAME";
        public const string NHOLDINGQTYColumn = "NHOLDINGQTY";
        public const string NCLOSINGRATEColumn = "NCLOSINGRATE";
        public const string NVALUEColumn = "NVALUE";
    }
}
