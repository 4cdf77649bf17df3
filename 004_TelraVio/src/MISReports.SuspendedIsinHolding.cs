/*
 * Builds a SQL query for one firm, one client BO id and one holding date, runs it, and returns the
 * rows as a DataTable. Each row holds the summed holding quantity per client and ISIN, for ISINs
 * whose status description is not "Active". The ref error message is set on both the success and
 * failure paths. Exceptions are rethrown after that message is set.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Text;
using System.Net.Http;
using Ionic.Zip;

namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        /// <summary>
        /// By default lbReturnError is true, so the SQL text is appended to lcErrorMessage after a
        /// newline.
        /// </summary>
        public System.Data.DataTable GetDataForSuspendedIsinHoldreport(Int64 vFirmnumber,DateTime vFromdate,string  vClientboid, ref string lcErrorMessage,bool lbReturnError = true)
        {
            System.Text.StringBuilder lcSelectSql = new System.Text.StringBuilder();
            
            try
            {
                lcSelectSql.AppendLine(" Select   ");
                lcSelectSql.AppendLine(" TBLCDSLCLMAST.cclientboid as cclientboid, ");
                lcSelectSql.AppendLine(" TBLCDSLCLMAST.cClientname as Clientname,TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLISIN.cisinshortname,   ");
                lcSelectSql.AppendLine(" Sum(TBLCDSLBOHOLDINGNEW.nholdingqty) as nholdqty       ");
                lcSelectSql.AppendLine(" From TBLCDSLBOHOLDINGNEW,TBLCDSLCLMAST ,TBLCDSLISIN             ");
                lcSelectSql.AppendLine(" Where TBLCDSLBOHOLDINGNEW.nFirmnumber = TBLCDSLCLMAST.nFirmnumber   ");
                lcSelectSql.AppendLine("  And TBLCDSLBOHOLDINGNEW.cclientboid = TBLCDSLCLMAST.cClientboid    ");
                lcSelectSql.AppendLine("  And TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode    ");
                lcSelectSql.AppendFormat("  And TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vFirmnumber);
                lcSelectSql.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", vFirmnumber);
                // Because of TRIM and UPPER, values such as " active" or "ACTIVE" still count as
                // active and are left out of the result.
                lcSelectSql.AppendFormat(" And TRIM(UPPER(TBLCDSLISIN.CISINSTATUSDESC))!=UPPER('Active')        ");
                // Single quotes are doubled so the id stays inside the literal, e.g. O'B becomes
                // O''B. A null id is turned into an empty string first.
                lcSelectSql.AppendFormat(" And TBLCDSLCLMAST.cclientboid = '{0}' ", (vClientboid ?? string.Empty).Replace("'", "''"));
                // Upper-case MM gives the month in .NET, matching the dd/mm/yyyy mask in to_date.
                // Lower-case mm would give minutes.
                lcSelectSql.AppendFormat(" And TBLCDSLBOHOLDINGNEW.dholdingdate = to_date('{0}','dd/mm/yyyy')  ", vFromdate.ToString("dd/MM/yyyy"));
                lcSelectSql.AppendLine(" Group by TBLCDSLCLMAST.cclientboid,              ");
                lcSelectSql.AppendLine("      TBLCDSLCLMAST.cClientname,TBLCDSLBOHOLDINGNEW.cisincode,TBLCDSLISIN.cisinshortname   ");
                // Sorts on the first selected column, the client BO id.
                lcSelectSql.AppendLine(" Order by 1 ");
                lcErrorMessage = "OK";
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSelectSql.ToString();
                }
                return ExecuteDataTable(lcSelectSql.ToString());
            }
            catch (Exception e)
            {
                // The message stores the stack trace, not the exception's message text.
                lcErrorMessage = "Error : " + e.StackTrace.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcSelectSql.ToString();
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
    }
}
