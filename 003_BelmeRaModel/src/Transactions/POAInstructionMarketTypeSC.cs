/*
 * One market type offered on the POA instruction screen.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one market type option. NFILETYPE is an int, like POAInstructionSC.NFILETYPE, and
    /// CMARKETCODE is a string, like POAInstructionSC.CMARKETCODE.
    /// </summary>
    public class POAInstructionMarketTypeSC : ModelBase<POAInstructionMarketTypeSC>
    {
        /// <summary>
        /// An unset file type reads 0.
        /// </summary>
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private string _CEXCHANGECODE; public string CEXCHANGECODE { get { return _CEXCHANGECODE; } set { SetValue(ref _CEXCHANGECODE, value, nameof(CEXCHANGECODE)); } }
        private string _CMARKETTYPEDESC; public string CMARKETTYPEDESC { get { return _CMARKETTYPEDESC; } set { SetValue(ref _CMARKETTYPEDESC, value, nameof(CMARKETTYPEDESC)); } }
        private string _CMARKETCODE; public string CMARKETCODE { get { return _CMARKETCODE; } set { SetValue(ref _CMARKETCODE, value, nameof(CMARKETCODE)); } }
    }
}
