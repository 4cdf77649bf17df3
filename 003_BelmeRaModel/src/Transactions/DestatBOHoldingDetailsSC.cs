/*
 * The client's holding of one ISIN, as the destat screen checks it.
 */

namespace BelmeRa.Model.Transactions
{
    public class DestatBOHoldingDetailsSC : ModelBase<DestatBOHoldingDetailsSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private double _NHOLDING; public double NHOLDING { get { return _NHOLDING; } set { SetValue(ref _NHOLDING, value, nameof(NHOLDING)); } }
    }
}
