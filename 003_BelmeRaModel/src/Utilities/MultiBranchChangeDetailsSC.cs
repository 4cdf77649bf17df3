/*
 * One account balance of a branch: debit and credit amounts. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// One branch account line, with debit and credit held apart. Nothing here nets them or
    /// requires that only one of them is non-zero.
    /// </summary>
    public class MultiBranchChangeDetailsSC : ModelBase<MultiBranchChangeDetailsSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        /// <summary>
        /// The account code and name are strings, kept next to the branch code.
        /// </summary>
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// Debit and credit are doubles, so totals over many rows carry floating-point rounding.
        /// </summary>
        private double _NDEBITAMT; public double NDEBITAMT { get { return _NDEBITAMT; } set { SetValue(ref _NDEBITAMT, value, nameof(NDEBITAMT)); } }
        private double _NCREDITAMT; public double NCREDITAMT { get { return _NCREDITAMT; } set { SetValue(ref _NCREDITAMT, value, nameof(NCREDITAMT)); } }
        /// <summary>
        /// The firm number, an int as in the other firm-scoped models.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
