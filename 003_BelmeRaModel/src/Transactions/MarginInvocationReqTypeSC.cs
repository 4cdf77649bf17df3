/*
 * A type of margin invocation: description and code.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Both members are strings, so CPLEDGECODE compares as text: "01" and "1" are different codes.
    /// </summary>
    public class MarginInvocationReqTypeSC : ModelBase<MarginInvocationReqTypeSC>
    {
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGETYPE; public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE)); } }
    }
}
