/*
 * Column names of the registrar remat letter queries, one constant a column, each the column's own
 * name, so the letter code reads its rows by these names.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Being const, each value is copied at compile time into every assembly that uses it, so
    /// changing one here takes effect there only after those assemblies are rebuilt. Each value
    /// repeats its identifier, but the compiler does not check that, so a typo inside a string goes
    /// unnoticed, and only the string reaches a row lookup.
    /// </summary>
    public static class NSCDML_Names
    {
        public const string CAUTHORISEDSIGNATORY = "CAUTHORISEDSIGNATORY";
        public const string CCLIENTBOID = "CCLIENTBOID";
        public const string CCLIENTNAME = "CCLIENTNAME";
        public const string CCLIENTSHNAME = "CCLIENTSHNAME";
        public const string CCLIENTTHNAME = "CCLIENTTHNAME";
        public const string CISINCODE = "CISINCODE";
        public const string CISINSHORTNAME = "CISINSHORTNAME";
        public const string CLOCKINSTATUS = "CLOCKINSTATUS";
        public const string CPRINTSIGNATURE = "CPRINTSIGNATURE";
        public const string CRRFNUMBER = "CRRFNUMBER";
        public const string CRTAADDRESS1 = "CRTAADDRESS1";
        public const string CRTAADDRESS2 = "CRTAADDRESS2";
        public const string CRTAADDRESS3 = "CRTAADDRESS3";
        public const string CRTACITY = "CRTACITY";
        public const string CRTACOUNTRY = "CRTACOUNTRY";
        public const string CRTAFIRSTNAME = "CRTAFIRSTNAME";
        public const string CRTANAME = "CRTANAME";
        public const string CRTAPHONE1 = "CRTAPHONE1";
        public const string CRTAPHONE2 = "CRTAPHONE2";
        public const string CRTASTATE = "CRTASTATE";
        public const string CRTAZIP = "CRTAZIP";
        public const string DCLOSEDATE = "DCLOSEDATE";
        public const string DLOCKINRELEASEDATE = "DLOCKINRELEASEDATE";
        /// <summary>
        /// ISINDESC lacks the leading letter its neighbours carry. Its value is that exact text, so
        /// the query column has to carry the same name.
        /// </summary>
        public const string ISINDESC = "ISINDESC";
        public const string NDEMATREJECTEDQTY = "NDEMATREJECTEDQTY";
        public const string NFIRMNUMBER = "NFIRMNUMBER";
        public const string NQUANTITY = "NQUANTITY";
        public const string NRRNNUMBER = "NRRNNUMBER";
        public const string NRTACODE = "NRTACODE";
        public const string NRTAID = "NRTAID";
    }
}
