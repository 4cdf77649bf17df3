/*
 * One ISIN a holding report can be asked for: its code and short name.
 */

namespace BelmeRa.Model.Reports
{
    public class IsinSC : ModelBase<IsinSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINNAME; public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); } }
    }
}
