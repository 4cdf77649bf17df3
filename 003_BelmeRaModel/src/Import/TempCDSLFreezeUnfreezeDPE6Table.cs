/*
 * The column names of the CDSL freeze/unfreeze (DPE6) rows that the import procedure returns, as ImportBLL reads them.
 */
namespace BelmeRa.Model.Import
{
    public static class TempCDSLFreezeUnfreezeDPE6Table
    {
        public const string CCLIENTBOID = "CCLIENTBOID";
        public const string CCLIENTNAME = "CCLIENTNAME";
        public const string CISINCODE = "CISINCODE";
        public const string CISINSHORTNAME = "CISINSHORTNAME";
        public const string NQUANTITY = "NQUANTITY";
        public const string CMESSAGE = "CMESSAGE";
        public const string CSTATUS = "CSTATUS";
    }
}
