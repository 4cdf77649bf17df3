/*
 * Filters of the branch master report: branch code and name ranges, the selection kind and the user-defined branch list, and the sort.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// BCODE, BALPHA and BNONE are independent bools, and nothing here keeps exactly one of them
    /// true, so a caller can set any mix. The from and to bounds are strings, so ranges compare as
    /// text, where "10" falls before "9", and nothing checks that the from bound is the lower one.
    /// CudsBranch is a single string however many branches the list holds.
    /// </summary>
    public class RBranchMasterSC : ReportBaseSC
    {
        private string _CTOBRANCHCODE; public string CTOBRANCHCODE { get { return _CTOBRANCHCODE; } set { SetValue(ref _CTOBRANCHCODE, value, nameof(CTOBRANCHCODE)); } }
        private string _CFROMBRANCHCODE; public string CFROMBRANCHCODE { get { return _CFROMBRANCHCODE; } set { SetValue(ref _CFROMBRANCHCODE, value, nameof(CFROMBRANCHCODE)); } }
        private string _CFROMBRANCHNAME; public string CFROMBRANCHNAME { get { return _CFROMBRANCHNAME; } set { SetValue(ref _CFROMBRANCHNAME, value, nameof(CFROMBRANCHNAME)); } }
        private string _CTOBRANCHNAME; public string CTOBRANCHNAME { get { return _CTOBRANCHNAME; } set { SetValue(ref _CTOBRANCHNAME, value, nameof(CTOBRANCHNAME)); } }
        private bool _BCODE; public bool BCODE { get { return _BCODE; } set { SetValue(ref _BCODE, value, nameof(BCODE)); } }
        private bool _BALPHA; public bool BALPHA { get { return _BALPHA; } set { SetValue(ref _BALPHA, value, nameof(BALPHA)); } }
        private string _CudsBranch; public string CudsBranch { get { return _CudsBranch; } set { SetValue(ref _CudsBranch, value, nameof(CudsBranch)); } }
        private bool _BNONE; public bool BNONE { get { return _BNONE; } set { SetValue(ref _BNONE, value, nameof(BNONE)); } }
        private string _CSORT; public string CSORT { get { return _CSORT; } set { SetValue(ref _CSORT, value, nameof(CSORT)); } }
    }
}
