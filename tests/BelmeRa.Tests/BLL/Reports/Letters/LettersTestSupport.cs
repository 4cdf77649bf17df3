using System.Data;
using Oracle.ManagedDataAccess;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.Letters
{
    /// <summary>
    /// What the letter tests share: the letter library runs two queries for a letter, its rows
    /// (the table the BLL reads as TblMain) and the signatory printed under it (TblAuthSign).
    /// </summary>
    internal static class LettersTestSupport
    {
        public const string Client = "1201090000000011";
        public const string SignatoryQuery = "from TBLCDSLSIGNATORY,TBLCDSLREPORT";

        /// <summary>The letter rows for the query containing vMainKey, and the firm's signatory.</summary>
        public static void AnswerLetter(string vMainKey, DataTable vRows)
        {
            OracleStandIn.Answer(vMainKey, vRows);
            OracleStandIn.Answer(SignatoryQuery, Table("NFIRMNUMBER,CPRINTSIGNATURE,CAUTHORISEDSIGNATORY", Row(1, "Y", "R. IYER")));
        }
    }
}
