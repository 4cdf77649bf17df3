/*
 * The margin re-pledge request: firm, sequence and serial numbers, client BOID, option and file name.
 */
namespace BelmeRa.Model.Transactions
{
    public class MargineRePledgeParam
    {
        public string CClientBoid { get; set; }
        public string CFilename { get; set; }
        public string ICoption { get; set; }
        public long NFirmNumber { get; set; }
        public long NSequenceNo { get; set; }
        public long Nserialno { get; set; }
    }
}
