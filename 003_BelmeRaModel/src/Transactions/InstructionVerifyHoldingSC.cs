/*
 * The client's holding of one ISIN, as instruction verification checks it.
 */

namespace BelmeRa.Model.Transactions
{
    public class InstructionVerifyHoldingSC : ModelBase<InstructionVerifyHoldingSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private double _NHOLDINGQTY; public double NHOLDINGQTY { get { return _NHOLDINGQTY; } set { SetValue(ref _NHOLDINGQTY, value, nameof(NHOLDINGQTY)); } }
    }
}
