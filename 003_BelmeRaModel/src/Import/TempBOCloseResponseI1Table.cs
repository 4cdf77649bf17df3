/*
 * The column names of the BO closure response (DPI1) rows that the import procedure returns, as ImportBLL reads them.
 */
namespace BelmeRa.Model.Import
{
    public static class TempBOCloseResponseI1Table
    {
        public const string CDPINTERNALREFERENCENO = "CDPINTERNALREFERENCENO";
        public const string CCLIENTBOID = "CCLIENTBOID";
        public const string CCLIENTNAME = "CCLIENTNAME";
        public const string CMESSAGE = "CMESSAGE";
        public const string CUPLOADSTATUS = "CUPLOADSTATUS";
    }
}
