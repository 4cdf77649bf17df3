/*
 * The column names of the UCC segment details rows that the import procedure returns, as ImportBLL reads them.
 */
namespace BelmeRa.Model.Import
{
    public static class TempUccSegmentDetailsTable
    {
        public const string CCLIENTBOID = "CCLIENTBOID";
        public const string CUCC = "CUCC";
        public const string CEXCHANGEID = "CEXCHANGEID";
        public const string CSEGMENTCODE = "CSEGMENTCODE";
        public const string CCMID = "CCMID";
        public const string CTMID = "CTMID";
        public const string NCONSENTFLAG = "NCONSENTFLAG";
        public const string CLINKSTATUS = "CLINKSTATUS";
        public const string CSTATUS = "CSTATUS";
        public const string CRECORDSTATUS = "CRECORDSTATUS";
    }
}
