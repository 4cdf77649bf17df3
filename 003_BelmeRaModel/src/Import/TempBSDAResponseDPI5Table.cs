/*
 * The column names of the BSDA response (DPI5) rows that the import procedure returns, as ImportBLL reads them.
 */
namespace BelmeRa.Model.Import
{
    public static class TempBSDAResponseDPI5Table
    {
        public const string CDPINTERNALREFERENCENO = "CDPINTERNALREFERENCENO";
        public const string CCLIENTBOID = "CCLIENTBOID";
        public const string CCLIENTNAME = "CCLIENTNAME";
        public const string CMESSAGE = "CMESSAGE";
        public const string CRECORDSTATUS = "CRECORDSTATUS";
        public const string CUPLOADSTATUS = "CUPLOADSTATUS";
    }
}
