/*
 * The external unpledgor accept/reject request: firm, sequence number, option and file name.
 */
namespace BelmeRa.Model.Transactions
{
    public class ExternalUnPledgorAcceptRejectParam
    {
        public string CFilename { get; set; }
        public string ICoption { get; set; }
        public long NFirmNumber { get; set; }
        public long NSequenceNo { get; set; }
    }
}
