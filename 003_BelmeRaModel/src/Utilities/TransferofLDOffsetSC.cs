/*
 * The back-office (LD) offset account of a firm. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    public class TransferofLDOffsetSC : ModelBase<TransferofLDOffsetSC>
    {
        private string _LDFIRMNUMBER; public string LDFIRMNUMBER { get { return _LDFIRMNUMBER; } set { SetValue(ref _LDFIRMNUMBER, value, nameof(LDFIRMNUMBER)); } }
        private string _OWNCODE; public string OWNCODE { get { return _OWNCODE; } set { SetValue(ref _OWNCODE, value, nameof(OWNCODE)); } }
        private string _FIBSACCT; public string FIBSACCT { get { return _FIBSACCT; } set { SetValue(ref _FIBSACCT, value, nameof(FIBSACCT)); } }
    }
}
