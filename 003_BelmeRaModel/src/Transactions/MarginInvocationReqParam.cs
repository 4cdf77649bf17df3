/*
 * The margin invocation request: firm, pledge sequence and serial numbers, pledgor BOID, ISIN,
 * option, invocation option and file name.
 */
namespace BelmeRa.Model.Transactions
{
    public class MarginInvocationReqParam
    {
        public string CFilename { get; set; }
        public string CISINCODE { get; set; }
        public string CInvocationoption { get; set; }
        public string CPLEDGORBOID { get; set; }
        public string ICoption { get; set; }
        public long NFirmNumber { get; set; }
        public long NPLEDGESEQUENCENO { get; set; }
        public long NSerialNo { get; set; }
    }
}
