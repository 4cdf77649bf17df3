/*
 * A margin repledge sub type with its code and parent code.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds the same three string properties as MarginPledgeSubTypeSC, each set through SetValue,
    /// but declares none of that class's column-name constants.
    /// </summary>
    public class MarginePledgeSubTypeSC : ModelBase<MarginePledgeSubTypeSC>
    {
        private string _CPLEDGESUBTYPE; public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
    }
}
