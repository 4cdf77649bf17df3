/*
 * The column names of the BO setup (DP59) rows that the import procedure returns, as ImportBLL reads them.
 */
namespace BelmeRa.Model.Import
{
    public static class TempImportDP59Table
    {
        public const string CDPINTERNALREFERENCENO = "CDPINTERNALREFERENCENO";
        public const string CCLIENTBOID = "CCLIENTBOID";
        public const string CCLIENTNAME = "CCLIENTNAME";
        public const string CMESSAGE = "CMESSAGE";
        public const string CUPLOADSTATUS = "CUPLOADSTATUS";
    }
}
