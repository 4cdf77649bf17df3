/*
 * Tests ValidateConnection.checkRoles against scripted query results. A user holding dba passes
 * after a single query, with a quote in the user name doubled inside the SQL literal. A user with
 * neither dba, the menu role's grant nor belmera_admin gets the permission message. A database
 * error while reading the grant also ends in that message rather than an exception.
 */
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
using TelraVio;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.TelraVio
{
    // checkRoles is the rights check the export jobs (ExportBoDAL) run before they export.
    public class ValidateConnectionTests
    {
        private static ValidateConnection Connection()
        {
            // Each test gets a fresh ValidateConnection whose GenericDatabase uses the Oracle
            // client factory.
            return new ValidateConnection { OraConnection = new GenericDatabase("Data Source=test;User Id=u;Password=p", OracleClientFactory.Instance) };
        }

        [Fact]
        public void CheckRolesLetsDbaThroughAndRefusesAUserWithoutTheGrant()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("granted_role=upper('dba')", Table("COUNT", Row(1m)));
            Assert.Equal("OK", Connection().checkRoles("CDSLEXPBOCLOSURE", "O'NEIL"));
            // A single logged command shows that a dba count of 1 ends the check before any
            // menu-role query is sent.
            Assert.Single(OracleStandIn.Log);
            // O'NEIL appears as 'O''NEIL' with the quote doubled, so the name stays one SQL
            // literal.
            Assert.Contains("grantee= 'O''NEIL'", OracleStandIn.Log[0].CommandText);

            OracleStandIn.Reset();
            OracleStandIn.Answer("granted_role=upper('dba')", Table("COUNT", Row(0m)));
            // TBLCDSLMENUROLES maps the menu code to the role whose grant to CLERK is then
            // checked.
            OracleStandIn.Answer("TBLCDSLMENUROLES", Table("CROLECODE", Row("CDSLEXPBOCLOSURE")));
            OracleStandIn.Answer("granted_role=upper('belmera_admin')", Table("COUNT", Row(0m)));
            Assert.Equal("Permission denied or Roles not defined, Contact Database Administrator", Connection().checkRoles("CDSLEXPBOCLOSURE", "CLERK"));
            // The last query sent is the check of that role's grant to CLERK.
            Assert.Contains("granted_role= 'CDSLEXPBOCLOSURE' and grantee = 'CLERK'", OracleStandIn.Log.Last().CommandText);
        }

        [Fact]
        public void CheckRolesRefusesWhenTheGrantCannotBeRead()
        {
            OracleStandIn.Reset();
            LackRole("CDSLEXPBOCLOSURE");
            // Fail makes the grant query raise error 3113, so the refusal has to come from the
            // error path and not from a count.
            OracleStandIn.Fail("granted_role= 'CDSLEXPBOCLOSURE'", 3113, "end-of-file on communication channel");

            Assert.Equal("Permission denied or Roles not defined, Contact Database Administrator", Connection().checkRoles("CDSLEXPBOCLOSURE", "CLERK"));
        }
    }
}
