/*
 * A narration code with its description. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    public class TransfertoCDSLnamastSC : ModelBase<TransfertoCDSLnamastSC>
    {
        private string _CNACODE; public string CNACODE { get { return _CNACODE; } set { SetValue(ref _CNACODE, value, nameof(CNACODE)); } }
        private string _CNADESC; public string CNADESC { get { return _CNADESC; } set { SetValue(ref _CNADESC, value, nameof(CNADESC)); } }
    }
}
