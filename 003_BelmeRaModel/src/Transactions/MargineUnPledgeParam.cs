/*
 * The margin unpledge request: firm, pledge sequence and serial numbers, option, unpledge option and
 * file name.
 */
namespace BelmeRa.Model.Transactions
{
    public class MargineUnPledgeParam
    {
        public string CFilename { get; set; }
        public string CUnpledgeoption { get; set; }
        public string ICoption { get; set; }
        public long NFirmNumber { get; set; }
        public long NPLEDGESEQUENCENO { get; set; }
        public long NSerialNo { get; set; }
    }
}
