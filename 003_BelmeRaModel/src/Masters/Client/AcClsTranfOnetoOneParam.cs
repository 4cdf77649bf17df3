/*
 * What the account closure and transfer screen sends to read one account: firm, account,
 * financial year, transaction number, option and action.
 */

namespace BelmeRa.Model.Masters.Client
{
    public class AcClsTranfOnetoOneParam
    {
        public string CCLIENTBOID { get; set; }
        public string CFINANCIALYEAR { get; set; }
        public string ICOPTION { get; set; }
        public int NFIRMNUMBER { get; set; }
        public short NTRANNO { get; set; }
        public string UACT { get; set; }
    }
}
