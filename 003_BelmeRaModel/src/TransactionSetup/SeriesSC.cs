/*
 * A voucher series code with the last number issued in it. Every value goes through SetValue.
 */
namespace BelmeRa.Model.TransactionSetup
{
    public class SeriesSC : ModelBase<SeriesSC>
    {
        private string _CSERIESCODE; public string CSERIESCODE { get { return _CSERIESCODE; } set { SetValue(ref _CSERIESCODE, value, nameof(CSERIESCODE)); } }
        private long _NLASTSERIESNO; public long NLASTSERIESNO { get { return _NLASTSERIESNO; } set { SetValue(ref _NLASTSERIESNO, value, nameof(NLASTSERIESNO)); } }
    }
}
