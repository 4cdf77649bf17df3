/*
 * The column names of the missing-data import rows that the import procedure returns, as ImportBLL reads them.
 */
namespace BelmeRa.Model.Import
{
    public static class TempImportMelvonoMissingDataTable
    {
        public const string CCLIENTBOID = "CCLIENTBOID";
        public const string NHOLDER = "NHOLDER";
        public const string CREMARKS = "CREMARKS";
        public const string CSTATUS = "CSTATUS";
        public const string CRECORDSTATUS = "CRECORDSTATUS";
    }
}
