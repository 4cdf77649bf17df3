/*
 * The BO closure verification request: firm, file type, option, file name, checker and re-checker.
 */
namespace BelmeRa.Model.Transactions
{
    public class BoClosureInstructionVerifySCParam
    {
        public string CCHEKER { get; set; }
        public string CFILENAME { get; set; }
        public string COPTION { get; set; }
        public string CRECHEKER { get; set; }
        public int NFILETYPE { get; set; }
        public int NFIRMNUMBER { get; set; }
    }
}
