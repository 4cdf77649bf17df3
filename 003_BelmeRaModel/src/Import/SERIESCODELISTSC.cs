/*
 * A voucher series code that a cash/bank excel import can use.
 */
namespace BelmeRa.Model.Import
{
    public class SERIESCODELISTSC : ImportBaseSC
    {
        private string _CSERIESCODE; public string CSERIESCODE { get { return _CSERIESCODE; } set { SetValue(ref _CSERIESCODE, value, nameof(CSERIESCODE)); } }
    }
}
