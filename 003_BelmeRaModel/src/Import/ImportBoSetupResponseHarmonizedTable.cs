/*
 * The column names of the harmonized BO setup response rows that the import procedure returns, as ImportBLL reads them.
 */
namespace BelmeRa.Model.Import
{
    public static class ImportBoSetupResponseHarmonizedTable
    {
        public const string CCLNTID = "CCLNTID";
        public const string CINTLREFNB = "CINTLREFNB";
        public const string NRCRDNB = "NRCRDNB";
        public const string NLINENB = "NLINENB";
        public const string CSTATUS = "CSTATUS";
        public const string CERRCD = "CERRCD";
        public const string CERRDESC = "CERRDESC";
    }
}
