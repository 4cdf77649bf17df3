using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
using TelraVio;
using Xunit;

namespace BelmeRa.Tests.TelraVio
{
    // checkRoles is the rights check the export jobs (ExportBoDAL) run before they export.
    public class ValidateConnectionTests
    {
        private static DataTable Count(decimal vCount)
        {
            DataTable loTable = new DataTable();
            loTable.Columns.Add("COUNT", typeof(decimal));
            loTable.Rows.Add(vCount);
            return loTable;
        }

        private static ValidateConnection Connection()
        {
            return new ValidateConnection { OraConnection = new GenericDatabase("Data Source=test;User Id=u;Password=p", OracleClientFactory.Instance) };
        }

        [Fact]
        public void CheckRolesLetsDbaThroughAndRefusesAUserWithoutTheGrant()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("granted_role=upper('dba')", Count(1));
            Assert.Equal("OK", Connection().checkRoles("CDSLEXPBOCLOSURE", "O'NEIL"));
            Assert.Single(OracleStandIn.Log);
            Assert.Contains("grantee= 'O''NEIL'", OracleStandIn.Log[0].CommandText);

            OracleStandIn.Reset();
            OracleStandIn.Answer("granted_role=upper('dba')", Count(0));
            DataTable loRole = new DataTable();
            loRole.Columns.Add("CROLECODE");
            loRole.Rows.Add("CDSLEXPBOCLOSURE");
            OracleStandIn.Answer("TBLCDSLMENUROLES", loRole);
            OracleStandIn.Answer("granted_role=upper('belmera_admin')", Count(0));
            Assert.Equal("Permission denied or Roles not defined, Contact Database Administrator", Connection().checkRoles("CDSLEXPBOCLOSURE", "CLERK"));
            Assert.Contains("granted_role= 'CDSLEXPBOCLOSURE' and grantee = 'CLERK'", OracleStandIn.Log.Last().CommandText);
        }
    }
}
