/*
 * One authorised signatory of a closing BO account: client, firm, signatory number and name.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// CloseACBOASNAMESC holds one signatory row. Each setter goes through the inherited SetValue
    /// with its nameof name.
    /// </summary>
    public class CloseACBOASNAMESC : ModelBase<CloseACBOASNAMESC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NASNUMBER is an int signatory number. One client and firm can have several rows that
        /// differ only in this number and the name.
        /// </summary>
        private int _NASNUMBER; public int NASNUMBER { get { return _NASNUMBER; } set { SetValue(ref _NASNUMBER, value, nameof(NASNUMBER)); } }
        private string _CBOASNAME; public string CBOASNAME { get { return _CBOASNAME; } set { SetValue(ref _CBOASNAME, value, nameof(CBOASNAME)); } }
    }
}
