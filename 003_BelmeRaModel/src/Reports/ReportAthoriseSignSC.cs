/*
 * One authorised signatory of a client's account, as the account opening letter lists them.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Passes itself as the type argument of ModelBase. Each setter hands SetValue the backing
    /// field by ref, the new value and the property name from nameof, so renaming a property keeps
    /// that name string in step.
    /// </summary>
    public class ReportAthoriseSignSC : ModelBase<ReportAthoriseSignSC>
    {
        private string _CBOASNAME; public string CBOASNAME { get { return _CBOASNAME; } set { SetValue(ref _CBOASNAME, value, nameof(CBOASNAME)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private int _NASNUMBER; public int NASNUMBER { get { return _NASNUMBER; } set { SetValue(ref _NASNUMBER, value, nameof(NASNUMBER)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
