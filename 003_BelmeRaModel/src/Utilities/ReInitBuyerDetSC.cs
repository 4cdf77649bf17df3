/*
 * A buyer BO of a client in a batch to re-initialize. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    public class ReInitBuyerDetSC : ModelBase<ReInitBuyerDetSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _cbuyerboid; public string cbuyerboid { get { return _cbuyerboid; } set { SetValue(ref _cbuyerboid, value, nameof(cbuyerboid)); } }
        private string _cbuyerbotype; public string cbuyerbotype { get { return _cbuyerbotype; } set { SetValue(ref _cbuyerbotype, value, nameof(cbuyerbotype)); } }
    }
}
