/*
 * A margin pledge type with its code.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class MarginPledgeTypeSC : ModelBase<MarginPledgeTypeSC>
    {
        private string _CPLEDGETYPE; public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE)); } }
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }

        // Column names of the result set these members are read from.
        public const string CPLEDGETYPEColumn = "CPLEDGETYPE";
        public const string CPLEDGECODEColumn = "CPLEDGECODE";
    }
}
