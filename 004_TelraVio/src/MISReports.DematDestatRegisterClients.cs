/*
 * Builds and runs an Oracle query listing the clients of one firm that have rows in one of four
 * request tables, picked by lcOption: DEMAT, DESTAT, REMAT or RESTAT. Each branch builds the same
 * columns and the same outer joins to the client status and client detail tables. The branches
 * differ only in which request table is inner-joined. The query can then be narrowed to the
 * logged-in operator's branches and to one 16-character client id. The text goes to
 * ExecuteDataTable; on failure the ref message gets the stack trace (plus the query if asked for)
 * and the exception is rethrown.
 */
using System;
using System.Data;
using System.Text;
using System.Net.Sockets;
using Ionic.Zip;


namespace TelraVio
{
    public partial class MISReports : ValidateConnection
    {
        #region "*******CLIENT DEMAT****"

        /// <summary>
        /// lcOption is compared case-sensitively with four exact strings. Any other value, null
        /// included, leaves the builder empty, and ExecuteDataTable then gets an empty string.
        /// lcErrorMessage is set to "OK" before the query runs and is overwritten in the catch if
        /// anything throws, so callers still get the exception as well as the message.
        /// </summary>
        public DataTable GetListForClientDematDestatReg(long lnFirmnumber, string lcClientid, string lcOption, bool vIsBranchlogin, string vUsername, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {

            // Declared outside the try so the catch block can add whatever query text was built to
            // the error message.
            StringBuilder lobjStringBuilder = null;


            try
            {
                lobjStringBuilder = new StringBuilder();
                // Quotes are doubled because these values are spliced into SQL string literals:
                // ab'c becomes ab''c, which Oracle reads back as ab'c. Null becomes an empty
                // string. The client id is also trimmed, so surrounding blanks do not end up
                // inside the literal.
                string lcSafeClientid = (lcClientid ?? string.Empty).Trim().Replace("'", "''");
                // Username and financial year are not trimmed, so any spaces stay inside the
                // literals and must match the stored operator and year exactly.
                string lcSafeUsername = (vUsername ?? string.Empty).Replace("'", "''");
                string lcSafeFinancialyear = (vFinancialyear ?? string.Empty).Replace("'", "''");
                if (lcOption == "DEMAT")
                {
                    // DISTINCT turns a client with several request rows into one output row,
                    // because the request table is joined only to filter and adds no columns.
                    lobjStringBuilder.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    // Column list and aliases are the same in all four branches, so the returned
                    // table has the same columns whichever option is chosen.
                    lobjStringBuilder.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                    lobjStringBuilder.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS,TBLCDSLPHYSICALTODEMAT ");
                    lobjStringBuilder.AppendLine(" where ");
                    // This join has no (+), so it is an inner join: only clients with at least one
                    // row in the request table for the same firm are listed.
                    lobjStringBuilder.AppendLine(" TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    // (+) marks an Oracle outer join. Clients with no matching status code or no
                    // detail row still appear, with a null description and null dates.
                    lobjStringBuilder.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                    // The firm number is a long and goes in unquoted. AppendFormat adds no line
                    // break, so each fragment starts with a space to keep it apart from the
                    // condition before it.
                    lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmnumber);
                    // For a branch login, the client's branch code must be in the union of two
                    // sets: the operator's branches for the given financial year, and the
                    // sub-branches flagged Callowdplogin = 'Y'. The IN subquery opens in the first
                    // AppendFormat and is closed by the parenthesis in the second, so the two
                    // calls must stay together.
                    if (vIsBranchlogin)
                    {
                        lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lcSafeFinancialyear, lnFirmnumber, lcSafeUsername);
                        lobjStringBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmnumber, lcSafeUsername);
                    }

                    // The id filter applies only when the trimmed id has exactly 16 characters. A
                    // blank id, or one of any other length such as 15, adds no filter, and every
                    // matching client of the firm is returned.
                    if ((!string.IsNullOrWhiteSpace(lcClientid) && lcClientid.Trim().Length == 16))
                    {
                        lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cClientBoId = '{0}' ", lcSafeClientid);
                    }
                    lobjStringBuilder.AppendLine(" order by TBLCDSLCLMAST.cclientboid");
                }
                // Same query as DEMAT but built on the destat request table. The four blocks are
                // separate if statements, and since the option strings differ, at most one of them
                // runs.
                if (lcOption == "DESTAT")
                {
                    lobjStringBuilder.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,   ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLMAST.cclientname as cClientName,   ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLMAST.cbranchcode,                  ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLMAST.CFAMILYCODE,                  ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLMAST.cgroupcode,                   ");
                    lobjStringBuilder.AppendLine(" initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription, ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate,       ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLDETAILS.daccountclosingdate,       ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLMAST.cclientstatus                 ");
                    // Only the request table in this list and in the first two join conditions
                    // differs from the DEMAT branch.
                    lobjStringBuilder.AppendLine("  from TBLCDSLCLMAST, TBLCDSLDPSTATUS, TBLCDSLCLDETAILS, TBLCDSLPHYSICALTODESTAT ");
                    lobjStringBuilder.AppendLine(" where TBLCDSLPHYSICALTODESTAT.cclientboid = TBLCDSLCLMAST.cclientboid   ");
                    lobjStringBuilder.AppendLine("   and TBLCDSLPHYSICALTODESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber   ");
                    lobjStringBuilder.AppendLine("   and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+)        ");
                    lobjStringBuilder.AppendLine("   and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+)       ");
                    lobjStringBuilder.AppendLine("   and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+)       ");
                    lobjStringBuilder.AppendFormat("   and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmnumber);
                    if (vIsBranchlogin)
                    {
                        lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lcSafeFinancialyear, lnFirmnumber, lcSafeUsername);
                        lobjStringBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmnumber, lcSafeUsername);
                    }
                    if ((!string.IsNullOrWhiteSpace(lcClientid) && lcClientid.Trim().Length == 16))
                    {
                        lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cClientBoId = '{0}' ", lcSafeClientid);
                    }
                    lobjStringBuilder.AppendLine(" order by TBLCDSLCLMAST.cclientboid                                  ");


                }
                // Same columns, outer joins and filters as DEMAT, with the remat table as the
                // inner-joined request table.
                if (lcOption == "REMAT")
                {
                    lobjStringBuilder.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                    lobjStringBuilder.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS,TBLCDSLREMAT ");
                    lobjStringBuilder.AppendLine(" where ");
                    lobjStringBuilder.AppendLine(" TBLCDSLREMAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLREMAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                    lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmnumber);
                    if (vIsBranchlogin)
                    {
                        lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lcSafeFinancialyear, lnFirmnumber, lcSafeUsername);
                        lobjStringBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmnumber, lcSafeUsername);
                    }
                    if ((!string.IsNullOrWhiteSpace(lcClientid) && lcClientid.Trim().Length == 16))
                    {
                        lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cClientBoId = '{0}' ", lcSafeClientid);
                    }
                    lobjStringBuilder.AppendLine(" order by TBLCDSLCLMAST.cclientboid");
                }

                // Same query again, with the restat table as the inner-joined request table.
                if (lcOption == "RESTAT")
                {
                    lobjStringBuilder.AppendLine(" select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, ");
                    lobjStringBuilder.AppendLine(" TBLCDSLCLMAST.cclientboid as cClientBoId,TBLCDSLCLMAST.cclientname as cClientName,TBLCDSLCLMAST.cbranchcode,TBLCDSLCLMAST.CFAMILYCODE,TBLCDSLCLMAST.cgroupcode,initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLMAST.cclientstatus   ");
                    lobjStringBuilder.AppendLine(" from TBLCDSLCLMAST,   TBLCDSLDPSTATUS,TBLCDSLCLDETAILS,TBLCDSLRESTAT ");
                    lobjStringBuilder.AppendLine(" where ");
                    lobjStringBuilder.AppendLine(" TBLCDSLRESTAT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLRESTAT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber(+) ");
                    lobjStringBuilder.AppendLine(" and TBLCDSLCLMAST.cClientBoId = TBLCDSLCLDETAILS.cClientBoId(+) ");
                    lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmnumber);
                    if (vIsBranchlogin)
                    {
                        lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", lcSafeFinancialyear, lnFirmnumber, lcSafeUsername);
                        lobjStringBuilder.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}' and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", lnFirmnumber, lcSafeUsername);
                    }
                    if ((!string.IsNullOrWhiteSpace(lcClientid) && lcClientid.Trim().Length == 16))
                    {
                        lobjStringBuilder.AppendFormat(" and TBLCDSLCLMAST.cClientBoId = '{0}' ", lcSafeClientid);
                    }
                    lobjStringBuilder.AppendLine(" order by TBLCDSLCLMAST.cclientboid");
                }

                // Set before the query runs; the catch replaces it if ExecuteDataTable throws.
                lcErrorMessage = "OK";
                return ExecuteDataTable(lobjStringBuilder.ToString());

            }
            catch (Exception loException)
            {
                // The message holds the stack trace rather than the exception's own text.
                lcErrorMessage = "Error : " + loException.StackTrace.ToString();
                if (lbReturnError)
                {
                    // With lbReturnError the generated SQL is added, so the statement that failed
                    // can be inspected from the message.
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lobjStringBuilder.ToString();
                }
                // throw with no argument rethrows the original exception with its stack intact, so
                // the caller must still handle it; the ref message is extra detail only.
                throw;
            }
        }
        #endregion



    }
}
