/*
 * One state name offered on the JV invoice creation screen.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class JVInvoiceStateSC : ModelBase<JVInvoiceStateSC>
    {
        private string _CSTATENAME; public string CSTATENAME { get { return _CSTATENAME; } set { SetValue(ref _CSTATENAME, value, nameof(CSTATENAME)); } }
    }
}
