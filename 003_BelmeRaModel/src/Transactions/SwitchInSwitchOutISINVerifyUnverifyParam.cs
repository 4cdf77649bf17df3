/*
 * Carries the query values the verify/unverify screen sends: firm number, file type, option,
 * checker and file name, with no validation.
 */
namespace BelmeRa.Model.Transactions
{
    public class SwitchInSwitchOutISINVerifyUnverifyParam
    {

        #region Query Property.

        public int NFIRMNUMBER { get; set; }
        public int NFILETYPE { get; set; }
        public string COPTION { get; set; }
        public string CCHECKER { get; set; }
        public string CFILENAME { get; set; }

        #endregion
    }
}
