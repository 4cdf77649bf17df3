/*
 * Filters of the charge master report: charge code and name ranges, the selection kind and the user-defined charge list, and the sort.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Same shape as RBranchMasterSC with charge in place of branch, down to the three independent
    /// bools BCODE, BALPHA and BNONE, none of which excludes the others. The list property is
    /// spelled CUDSCHARGE here against CudsBranch there, and nameof passes each spelling as it
    /// stands. Code and name bounds are text, so "10" sorts before "9", and the from bound is not
    /// checked to be the lower.
    /// </summary>
    public class RChargeMasterSC : ReportBaseSC
    {
        private string _CTOCHARGECODE; public string CTOCHARGECODE { get { return _CTOCHARGECODE; } set { SetValue(ref _CTOCHARGECODE, value, nameof(CTOCHARGECODE)); } }
        private string _CFROMCHARGECODE; public string CFROMCHARGECODE { get { return _CFROMCHARGECODE; } set { SetValue(ref _CFROMCHARGECODE, value, nameof(CFROMCHARGECODE)); } }
        private string _CFROMCHARGENAME; public string CFROMCHARGENAME { get { return _CFROMCHARGENAME; } set { SetValue(ref _CFROMCHARGENAME, value, nameof(CFROMCHARGENAME)); } }
        private string _CTOCHARGENAME; public string CTOCHARGENAME { get { return _CTOCHARGENAME; } set { SetValue(ref _CTOCHARGENAME, value, nameof(CTOCHARGENAME)); } }
        private bool _BCODE; public bool BCODE { get { return _BCODE; } set { SetValue(ref _BCODE, value, nameof(BCODE)); } }
        private bool _BALPHA; public bool BALPHA { get { return _BALPHA; } set { SetValue(ref _BALPHA, value, nameof(BALPHA)); } }
        private string _CUDSCHARGE; public string CUDSCHARGE { get { return _CUDSCHARGE; } set { SetValue(ref _CUDSCHARGE, value, nameof(CUDSCHARGE)); } }
        private bool _BNONE; public bool BNONE { get { return _BNONE; } set { SetValue(ref _BNONE, value, nameof(BNONE)); } }
        private string _CSORT; public string CSORT { get { return _CSORT; } set { SetValue(ref _CSORT, value, nameof(CSORT)); } }
    }
}
